/*
 * Tests the upload code inside a real ASP.NET application domain hosted in a site folder. DLLs go
 * into its bin folder and the test config becomes its web.config. WebTests calls the Site object
 * across the domain boundary. Each call builds a multipart POST in memory, wraps it in an
 * HttpContext and hands it to FileCollectionEventArgs or FileTools.SaveFiles. The tests then check
 * the summary text, the bytes written under Uploads and the TblFile rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Hosting;
using Business;
using DataAccess;
using SubSonic;
using Xunit;

namespace Tests {
    public class WebTests : DbTest {
        static readonly string SiteDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site");
        /// <summary>
        /// A static field, so the host is created once when the type is first used and is shared by
        /// all its tests.
        /// </summary>
        static readonly Site site = StartSite();

        static Site StartSite() {
            string bin = Directory.CreateDirectory(Path.Combine(SiteDir, "bin")).FullName;
            foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                File.Copy(dll, Path.Combine(bin, Path.GetFileName(dll)), true);
            // The hosted domain reads this copy, so it uses the same mainConnection database that
            // DbTest resets.
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, Path.Combine(SiteDir, "web.config"), true);
            // CreateApplicationHost loads Site from the site's bin folder, which is why the DLLs
            // are copied there first.
            return (Site)ApplicationHost.CreateApplicationHost(typeof(Site), "/", SiteDir);
        }

        [Fact]
        public void UploadSummaryCountsFilesAndKilobytes() {
            // 1024 plus 512 bytes gives Count 2, HasFiles True and TotalSize 1536 / 1024 = 1.5,
            // followed by each file name with its length.
            Assert.Equal("2 True 1.5 file0.txt:1024 file1.png:512", site.Summary(1024, 512));
            Assert.Equal("0 False 0", site.Summary());
        }

        [Fact]
        public void SaveFilesWritesUploadsAndFileRows() {
            Guid taskId = Guid.NewGuid();
            // The overload that takes a task id returns a bool and records a TblFile row per file.
            Assert.True(site.SaveFiles(taskId, 1024, 512));
            List<string[]> rows = FileRows(taskId).OrderBy(r => r[0]).ToList();
            Assert.Equal(new[] { "file0.txt", "file1.png" }, rows.Select(r => r[0]));
            for (int i = 0; i < rows.Count; i++) {
                // Each stored name differs from the uploaded name but keeps its extension, and the
                // file holds the exact bytes that were posted.
                Assert.NotEqual(rows[i][0], rows[i][1]);
                Assert.Equal(Path.GetExtension(rows[i][0]), Path.GetExtension(rows[i][1]));
                Assert.Equal(Site.Content(i, new[] { 1024, 512 }[i]), File.ReadAllBytes(Path.Combine(SiteDir, "Uploads", rows[i][1])));
            }

            string name = Assert.Single(site.SaveFiles(100));
            Assert.Equal(Site.Content(0, 100), File.ReadAllBytes(Path.Combine(SiteDir, "Uploads", name)));
            // A file named page.aspx yields no saved entry.
            Assert.Empty(site.SaveFiles(new[] { "page.aspx" }, 100));

            Guid emptyTask = Guid.NewGuid();
            Assert.Empty(site.SaveFiles());
            // With no files, this overload still returns true and writes no rows.
            Assert.True(site.SaveFiles(emptyTask));
            Assert.Empty(FileRows(emptyTask));
        }

        static List<string[]> FileRows(Guid taskId) {
            List<string[]> rows = new List<string[]>();
            using (IDataReader reader = TblFile.FetchByParameter(TblFile.Columns.TaskId, Comparison.Equals, taskId))
                while (reader.Read())
                    rows.Add(new[] { (string)reader["OriginalFileName"], (string)reader["FileName"] });
            return rows;
        }
    }

    // Runs in the ASP.NET application domain: each call makes a POST request carrying files of the
    // given sizes and hands its context to the project's code.
    public class Site : MarshalByRefObject {
        /// <summary>
        /// Files are named by position, so a request may carry at most two files with these names.
        /// </summary>
        static readonly string[] Names = { "file0.txt", "file1.png" };

        public static byte[] Content(int index, int size) {
            // Every byte equals index + 1, so file0 is all 1s and file1 all 2s, which lets the
            // test tell the saved files apart.
            return Enumerable.Repeat((byte)(index + 1), size).ToArray();
        }

        static HttpContext Post(int[] sizes, string[] names) {
            MemoryStream body = new MemoryStream();
            for (int i = 0; i < sizes.Length; i++) {
                // Each part opens with the boundary "b" declared in the Content-Type header, and
                // its field name f0, f1 becomes the key in PostedFiles.
                byte[] head = Encoding.ASCII.GetBytes("--b\r\nContent-Disposition: form-data; name=\"f" + i + "\"; filename=\"" + names[i] + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                body.Write(head, 0, head.Length);
                body.Write(Content(i, sizes[i]), 0, sizes[i]);
                // The CRLF ends the part's data before the next boundary line.
                body.Write(Encoding.ASCII.GetBytes("\r\n"), 0, 2);
            }
            // The closing boundary "--b--" ends the body; with no sizes, the body is only this
            // line.
            body.Write(Encoding.ASCII.GetBytes("--b--\r\n"), 0, 7);
            return new HttpContext(new PostRequest(body.ToArray()));
        }

        public string Summary(params int[] sizes) {
            FileCollectionEventArgs e = new FileCollectionEventArgs(Post(sizes, Names).Request);
            IEnumerable<string> files = e.PostedFiles.AllKeys.Select(k => e.PostedFiles[k].FileName + ":" + e.PostedFiles[k].ContentLength);
            return string.Join(" ", new object[] { e.Count, e.HasFiles, e.TotalSize }.Concat(files));
        }

        public bool SaveFiles(Guid taskId, params int[] sizes) {
            HttpContext context = Post(sizes, Names);
            return FileTools.SaveFiles(new FileCollectionEventArgs(context.Request), context, "Uploads", taskId);
        }

        public string[] SaveFiles(params int[] sizes) {
            return SaveFiles(Names, sizes);
        }

        public string[] SaveFiles(string[] names, params int[] sizes) {
            HttpContext context = Post(sizes, names);
            return FileTools.SaveFiles(new FileCollectionEventArgs(context.Request), context, "Uploads").Select(p => p.NewFileName).ToArray();
        }

        class PostRequest : SimpleWorkerRequest {
            readonly byte[] body;

            /// <summary>
            /// The request targets upload.aspx with an empty query string and discards any response
            /// output.
            /// </summary>
            public PostRequest(byte[] body) : base("upload.aspx", "", TextWriter.Null) {
                this.body = body;
            }

            public override string GetHttpVerbName() { return "POST"; }
            public override byte[] GetPreloadedEntityBody() { return body; }
            /// <summary>
            /// Reporting the whole body as preloaded lets ASP.NET parse the form from
            /// GetPreloadedEntityBody alone.
            /// </summary>
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }

            public override string GetKnownRequestHeader(int index) {
                // Supplies the multipart type with boundary b and the exact body length; other
                // headers fall back to the base request.
                if (index == HeaderContentType)
                    return "multipart/form-data; boundary=b";
                if (index == HeaderContentLength)
                    return body.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }
        }
    }
}
