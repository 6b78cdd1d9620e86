/*
 * Writes exception details to a per-day text file under the machine-wide application data folder.
 * It also builds HttpResponseException values with a chosen status, body and reason phrase for
 * controllers to throw. LogEx swallows every error of its own, so logging never throws back into
 * its caller.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace CylaLia.LicenseServer.API
{
    public class ErrorLogger
    {
        public static void LogEx(Exception ex)
        {
            try
            {
                var commonPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

                // Each folder level, CylaLia\MergedLicences\Logs under CommonApplicationData, is
                // checked and created in turn before the file is opened.
                if (!Directory.Exists(Path.Combine(commonPath, "CylaLia")))
                    Directory.CreateDirectory(Path.Combine(commonPath, "CylaLia"));
                if (!Directory.Exists(Path.Combine(commonPath, "CylaLia", "MergedLicences")))
                    Directory.CreateDirectory(Path.Combine(commonPath, "CylaLia", "MergedLicences"));
                if (!Directory.Exists(Path.Combine(commonPath, "CylaLia", "MergedLicences", "Logs")))
                    Directory.CreateDirectory(Path.Combine(commonPath, "CylaLia", "MergedLicences", "Logs"));

                var logFilePath = Path.Combine(commonPath, "CylaLia", "MergedLicences", "Logs");
                

                // The file name is year.month.day with no zero padding and no extension;
                // AppendText creates the file if it is missing and appends otherwise, so all
                // exceptions from one day share a file.
                using (StreamWriter sw = File.AppendText(Path.Combine(logFilePath, string.Format("{0}.{1}.{2}", DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day))))
                {
                    sw.WriteLine(string.Format("Exception at: {0}\n", DateTime.Now));
                    sw.WriteLine(ex.ToString());
                    sw.WriteLine();
                    // Only the first level of inner exception gets its own marked section.
                    if (ex.InnerException != null)
                    {
                        sw.WriteLine("/////////////Inner Exception////////////////");
                        sw.WriteLine(ex.InnerException.ToString());
                        sw.WriteLine();
                    }
                }
            }
            catch
            { 
            }
        }

        /// <summary>
        /// The exception is returned, not thrown; when the caller throws it, Web API sends
        /// statusCode with content as the body and reasonPhase as the reason phrase.
        /// </summary>
        public static HttpResponseException GetException(string content, string reasonPhase, HttpStatusCode statusCode)
        {
            return new HttpResponseException(new HttpResponseMessage(statusCode)
            {
                Content = new StringContent(content),
                ReasonPhrase = reasonPhase
            });
        }
    }
}
