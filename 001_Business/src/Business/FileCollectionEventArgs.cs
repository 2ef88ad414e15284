/*
 * Event data that wraps an HTTP request and reports its uploaded files, how many there are and
 * their combined size. Each property reads the request's file collection again when it is read.
 */
using System;
using System.Web;

namespace Business {
    public class FileCollectionEventArgs : EventArgs {
        private HttpRequest _HttpRequest;

        public HttpFileCollection PostedFiles {
            get { return _HttpRequest.Files; }
        }

        public int Count {
            get { return _HttpRequest.Files.Count; }
        }

        public bool HasFiles
        {
            get { return _HttpRequest.Files.Count > 0; }
        }

        public double TotalSize
        {
            // Negative lengths are skipped, and the byte total is divided by 1024 and rounded to
            // two places, so 1536 bytes gives 1.5.
            get {
                double iSize = 0;
                for(int i=0; i<_HttpRequest.Files.Count; i++)
                {
                    if(_HttpRequest.Files[i].ContentLength < 0)
                    {
                        continue;
                    }
                    iSize += _HttpRequest.Files[i].ContentLength;
                }
                // return KB
                return Math.Round(iSize / 1024, 2);
            
            }
        }

        /// <summary>
        /// The request is stored as given; a null here makes every property throw
        /// NullReferenceException.
        /// </summary>
        public FileCollectionEventArgs(HttpRequest oHttpRequest)
        {
            _HttpRequest = oHttpRequest;
        }
    }
}
