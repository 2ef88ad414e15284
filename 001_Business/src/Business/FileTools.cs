/*
 * Saves uploaded files into a folder under the application root under random names, and can record
 * each saved file against a task in the database. The three-argument SaveFiles does the disk work
 * and returns original/new name pairs; the four-argument overload passes those pairs to
 * TblFile.Insert and turns any exception into a false result.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.IO;

namespace Business {
    public class FileTools {
        /// <summary>
        /// Compared against the right-trimmed, lowercased extension, so ".ASPX " also matches.
        /// </summary>
        static readonly string[] ServerExtensions = { ".asa", ".asax", ".ascx", ".ashx", ".asmx", ".asp", ".aspx", ".axd", ".cer", ".cshtml", ".master", ".svc", ".vbhtml" };

        static void CreateFolder(string mapPathAddress) {
            try {
                if (Directory.Exists(mapPathAddress) == false) {
                    Directory.CreateDirectory(mapPathAddress);
                }
            }
            catch (Exception) {
                throw;
            }
        }

        public static bool SaveFiles(FileCollectionEventArgs e, HttpContext httpCurrent, string folder, Guid taskId) {
            bool IsSuccess = true;
            try {
                List<FileProperty> lstFileProperty = SaveFiles(e, httpCurrent, folder);

                foreach (FileProperty prop in lstFileProperty) {
                    DataAccess.TblFile.Insert(Guid.NewGuid(), taskId, prop.NewFileName, DateTime.Now, prop.OriginalFileName);
                }

                IsSuccess = true;
            }
            catch (Exception) {
                IsSuccess = false;
            }
            return IsSuccess;
        }

        public static List<FileProperty> SaveFiles(FileCollectionEventArgs e, HttpContext httpCurrent, string folder) {
            // Backslash-joined path: if the application root maps to C:\site and folder is
            // "Uploads", files go to C:\site\Uploads\.
            string folderPath = httpCurrent.Request.MapPath(httpCurrent.Request.ApplicationPath) + "\\" + folder + "\\";
            CreateFolder(folderPath);

            var postedFiles = e.PostedFiles;
            HttpPostedFile iFile = null;
            List<FileProperty> savedFiles = new List<FileProperty>();

            if (e.HasFiles)
            {
                // Enumeration yields the form field names, and each name is looked up to get its
                // posted file.
                foreach (string file in postedFiles)
                {
                    FileProperty prop = new FileProperty();
                    iFile = postedFiles[file];

                    string extension = Path.GetExtension(iFile.FileName);
                    // The random name keeps only the original extension, so uploads with the same
                    // client name do not overwrite each other.
                    string newFileName = Path.GetRandomFileName() + extension;
                    prop.NewFileName = newFileName;
                    prop.OriginalFileName = iFile.FileName;

                    // Both checks must pass before the pair is recorded and the file written; an
                    // empty file or a listed extension is dropped without any error.
                    if (iFile.ContentLength > 0 && Array.IndexOf(ServerExtensions, extension.TrimEnd().ToLowerInvariant()) < 0)
                    {
                        savedFiles.Add(prop);
                        iFile.SaveAs(folderPath + newFileName);
                    }
                }
            }
            return savedFiles;
        }
    }

    /// <summary>
    /// Pairs the client-supplied file name with the random name the file was stored under.
    /// </summary>
    public class FileProperty {
        private String _OriginalFileName;
        public String OriginalFileName {
            set {
                _OriginalFileName = value;
            }
            get {
                return _OriginalFileName;
            }
        }

        private string _NewFileName;
        public string NewFileName {
            set {
                _NewFileName = value;
            }
            get {
                return _NewFileName;
            }
        }
    }
}
