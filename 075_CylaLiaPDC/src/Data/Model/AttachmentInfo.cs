/*
 * Represents one attachment row and opens it on demand. The open command fetches the attachment as
 * base64 text from the app engine and writes the decoded bytes into a per-user local folder. It
 * then launches the file with its default program and starts a background clean-up of that folder.
 * Errors from the fetch and the file steps are logged rather than rethrown.
 */
using CylaLia.PDC.Data.Base;
using System;
using NLog;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Threading;

namespace CylaLia.PDC.Data.Model
{
    public class AttachmentInfo
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public AttachmentsModel Parent { get; set; }
        public string FileName { get; set; }
        public string TableName { get; set; }
        public string Key { get; set; }
        public string ColumnName { get; set; }
        public int LineNum { get; set; }
        public string Path { get; set; }
        public DateTime Date {get;set;}

        public BaseCommand OpenAttachment { get; set; }
        public BaseCommand Cancel { get; set; }

        public AttachmentInfo()
        {
            this.OpenAttachment = new BaseCommand(new Action<object>(ExeOpenAttachment));
        }
        public void ExeOpenAttachment(object p)
        {
            try
            {
                // Blocks on the async call, so its failures arrive wrapped in an
                // AggregateException and are handled by the first catch below.
                string base64 = BaseModel.AppEngineClient.Commands.GetAttachmentAsBase64(TableName, Key, ColumnName, LineNum).Result;
                // Expects data-URI style text such as "application/pdf;base64,AAAA", where
                // Extension captures "pdf" and Bytes captures everything after the comma; text
                // without that shape does nothing and logs nothing.
                System.Text.RegularExpressions.Regex attachmentRegex = new System.Text.RegularExpressions.Regex(@"/(?<Extension>[a-z,A-Z]{1,5});base64,(?<Bytes>.*)");
                var match = attachmentRegex.Match(base64);
                if (match.Success)
                {
                    var bytesSource = match.Groups["Bytes"].Value;
                    byte[] bytes = Convert.FromBase64String(bytesSource);

                    string localAppData = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CylaLia", "PDC", "Attachments");
                    string attachmentName = System.IO.Path.GetFileName(this.FileName);
                    // GetFileName strips any directory part, so "sub\report.pdf" becomes
                    // "report.pdf". The check below rejects an empty name or one whose full path
                    // is not directly inside the attachments folder, and the general catch logs
                    // the exception it throws.
                    string localAppDataFN = System.IO.Path.GetFullPath(System.IO.Path.Combine(localAppData, attachmentName ?? string.Empty));
                    if (string.IsNullOrEmpty(attachmentName) || !string.Equals(System.IO.Path.GetDirectoryName(localAppDataFN), System.IO.Path.GetFullPath(localAppData), StringComparison.OrdinalIgnoreCase))
                        throw new InvalidOperationException("Invalid attachment file name: " + this.FileName);
                    System.IO.Directory.CreateDirectory(localAppData);

                    System.IO.File.WriteAllBytes(localAppDataFN, bytes);
                    Process.Start(localAppDataFN);
                    // Fire-and-forget clean-up: after five seconds it tries to delete every file
                    // in the folder and ignores files that are still locked, so earlier
                    // attachments are removed as well.
                    _ = Task.Run(() =>
                        {
                            Thread.Sleep(5000);
                            try
                            {
                                DirectoryInfo di = new DirectoryInfo(localAppData);
                                foreach (var file in di.GetFiles())
                                {
                                    try
                                    {
                                        System.IO.File.Delete(file.FullName);
                                    }
                                    catch { }
                                }
                            }
                            catch { }
                            // Retries until the opened file is gone: each pass waits five seconds
                            // before deleting, and a failed delete waits 100 ms and loops again,
                            // so the task keeps running while the file stays locked.
                            while (true)
                            {
                                try
                                {
                                    if (!System.IO.File.Exists(localAppDataFN)) { break; }

                                    Thread.Sleep(5000);
                                    System.IO.File.Delete(localAppDataFN);
                                    break;
                                }
                                catch (Exception e)
                                {
                                    Thread.Sleep(100);
                                    continue;
                                }
                            }
                        });
                }
            }
            catch (AggregateException exc)
            {
                // Logs the unwrapped inner exception when there is one, otherwise the wrapper
                // itself.
                if (exc.InnerException != null)
                    logger.LogException(LogLevel.Error, exc.InnerException.Message, exc.InnerException);
                else
                    logger.LogException(LogLevel.Error, exc.Message, exc);
            }
            catch (Exception exc)
            {
                logger.Log(LogLevel.Error, exc.Message, exc);
            }

        }
    }
}
