/*
 * Lists and serves the files in a Download folder next to the plugin assembly. GetDownloadFiles
 * returns each file's name with a link that ends in that name. DownloadFile takes a name back,
 * reads that file into memory and returns a FileResult, which writes it as an attachment when Web
 * API executes it.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Results;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Services
{
    internal class DownloadService : IDownloadService
    {
        public DownloadModel GetDownloadFiles()
        {
            DownloadModel model = new DownloadModel();
            
            // CodeBase is a file URI, so its path is unescaped (for example %20 back to a space)
            // before the directory is taken. The folder is that directory plus \Download.
            UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            string path = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path)) + "\\Download";

            if (!Directory.Exists(path))
            {
                // A missing folder is reported as the code DirNotFound with an empty file list,
                // not as an exception.
                model.ErrorList.Add("DirNotFound");
                return model;
            }
                

            string[] fileEntries = Directory.GetFiles(path);

            foreach (string fileName in fileEntries)
            {
                DownloadModel.FilesProporties file = new DownloadModel.FilesProporties() { FileName = Path.GetFileName(fileName), DownloadLink = @"\pdc\api\Download\DownloadFile\" + Path.GetFileName(fileName) };
                model.Files.Add(file);
            }
            return model;
        }

        public IHttpActionResult DownloadFile(string fileName, HttpRequestMessage request)
        {
            UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            string path = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path)) + "\\Download";

            // Path.GetFileName keeps only the last segment, so a name such as sub\a.txt resolves
            // to a.txt directly in the Download folder.
            string filepath = Path.Combine(path, Path.GetFileName(fileName));

            var fileInfo = new FileInfo(filepath);
            if (!fileInfo.Exists)
                return new NotFoundResult(request);

            // The whole file is loaded into memory, and the response streams from this copy.
            var fs = File.ReadAllBytes(filepath);
            var ms = new MemoryStream(fs);

            return new FileResult(ms, request, fileInfo.Name);
        }

        public class FileResult : IHttpActionResult
        {
            private MemoryStream fileDataStream;
            private string fileName;
            private HttpRequestMessage httpRequestMessage;
            private HttpResponseMessage httpResponseMessage;

            public FileResult(MemoryStream fileDataStream, HttpRequestMessage httpRequestMessage, string fileName)
            {
                this.fileDataStream = fileDataStream;
                this.httpRequestMessage = httpRequestMessage;
                this.fileName = fileName;
            }

            /// <summary>
            /// Builds a 200 response whose content reads the held stream, marked as an attachment
            /// with the stored name and a generic binary type.
            /// </summary>
            public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
            {
                httpResponseMessage = httpRequestMessage.CreateResponse(System.Net.HttpStatusCode.OK);
                httpResponseMessage.Content = new StreamContent(fileDataStream);
                httpResponseMessage.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
                httpResponseMessage.Content.Headers.ContentDisposition.FileName = fileName;
                httpResponseMessage.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");

                return Task.FromResult(httpResponseMessage);
            }

        }
    }
}
