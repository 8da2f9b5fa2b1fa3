using System;
using System.IO;
using System.Linq;
using System.Net;

namespace SOLVONIX
{
    /// <summary>
    /// FTP client on FtpWebRequest. Paths are relative to the folder the user logs into.
    /// </summary>
    public class FTP
    {
        private readonly string host;
        private readonly int port;
        private readonly bool passive;
        private readonly NetworkCredential credential;

        public FTP(string host, string user, string password, int port, bool passive)
        {
            this.host = host;
            this.port = port;
            this.passive = passive;
            credential = new NetworkCredential(user, password);
        }

        public static string CombinePath(string path, string name)
        {
            if (string.IsNullOrEmpty(path)) return name;
            return path.TrimEnd('/') + "/" + name.TrimStart('/');
        }

        private FtpWebRequest CreateRequest(string path, string method)
        {
            var request = (FtpWebRequest)WebRequest.Create(new UriBuilder("ftp", host, port, (path ?? "").TrimStart('/')).Uri);
            request.Method = method;
            request.Credentials = credential;
            request.UsePassive = passive;
            request.UseBinary = true;
            request.KeepAlive = false;
            return request;
        }

        /// <summary>
        /// Names of the entries in a folder, without the folder part.
        /// </summary>
        public string[] ListDirectory(string path)
        {
            var request = CreateRequest(path, WebRequestMethods.Ftp.ListDirectory);
            using (var response = (FtpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd()
                    .Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(n => n.Substring(n.LastIndexOf('/') + 1))
                    .ToArray();
            }
        }

        public void Download(string path, string local_file)
        {
            var request = CreateRequest(path, WebRequestMethods.Ftp.DownloadFile);
            using (var response = (FtpWebResponse)request.GetResponse())
            using (var stream = response.GetResponseStream())
            using (var file = File.Create(local_file))
            {
                stream.CopyTo(file);
            }
        }

        public void Upload(string path, string local_file)
        {
            var request = CreateRequest(path, WebRequestMethods.Ftp.UploadFile);
            using (var file = File.OpenRead(local_file))
            using (var stream = request.GetRequestStream())
            {
                file.CopyTo(stream);
            }
            using (var response = (FtpWebResponse)request.GetResponse()) { }
        }

        public void Rename(string path, string new_path)
        {
            var request = CreateRequest(path, WebRequestMethods.Ftp.Rename);
            // The new name is taken from the source file's folder, so it climbs to the login folder first.
            int depth = path.Trim('/').Count(c => c == '/');
            request.RenameTo = string.Concat(Enumerable.Repeat("../", depth)) + new_path.TrimStart('/');
            using (var response = (FtpWebResponse)request.GetResponse()) { }
        }
    }
}
