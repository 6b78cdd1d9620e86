/*
 * Loads the attachment records for a time registry entry into a bindable list, and lets each
 * record fetch its content, write it to a local folder and open it. The AttachmentsModel
 * constructor builds a request from the entry and the entry's parent's three attachment-source
 * flags. It then blocks on the engine client's GetAttachments call and wraps each returned tuple
 * in an AttachmentInfo that points back to the model. Opening an attachment blocks on
 * GetAttachmentAsBase64, strips the data header and writes the decoded bytes under the user's
 * local application data folder. It then opens the file and starts a background task that later
 * clears that folder.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.PDC.Data.Base;
using MahApps.Metro.Controls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;

namespace CylaLia.PDC.Data.Model
{
    public class AttachmentsModel : INotifyPropertyChanged
    {
        public List<string> filesToDelete;
        private string _Tilte;
        ObservableCollection<AttachmentInfo> _Line;
        public string Tilte
        { get => _Tilte; set { _Tilte = value; OnPropertyChanged("Tilte"); } }
        public ObservableCollection<AttachmentInfo> Lines { get => _Line; set { _Line = value; OnPropertyChanged("Lines"); } }
        public TimeRegistryEntry Parent { get; set; }
        public BaseCommand Cancel { get; set; }
        /// <summary>
        /// Closes the window passed as the command parameter; the cast throws unless the binding
        /// supplies a MetroWindow.
        /// </summary>
        void ExecCancel(object p)
        {
            ((MahApps.Metro.Controls.MetroWindow)p).Close();
        }
        /// <summary>
        /// Any exception from building the request or from the service call is swallowed, so Lines
        /// may be left empty or partly filled, but Cancel and Lines are assigned first and stay
        /// usable by the view.
        /// </summary>
        public AttachmentsModel(TimeRegistryEntry parent)
        {
            try
            {
                filesToDelete = new List<string>();
                Cancel = new BaseCommand(ExecCancel);

                Lines = new ObservableCollection<AttachmentInfo>();

                var Req = new AttachmentsReqData
                {
                    MorDocEntry = parent.MorDocEntry,
                    MorItemCode = parent.ItemCode,

                    attachmentsFromBOM = parent.Parent.attachmentsFromBOM,
                    attachmentsFromMor = parent.Parent.attachmentsFromMor,
                    attachmentsFromItemDetails = parent.Parent.attachmentsFromItemDetails,
                };


                // Result blocks the calling thread until the service replies.
                var lines = BaseModel.AppEngineClient.Commands.GetAttachments(Req).Result;

                foreach (var line in lines)
                {
                    // Tuple items map by position: name, path and date, then the table name, key,
                    // column name and line number that ExeOpenAttachment later sends back to fetch
                    // the content.
                    AttachmentInfo l = new AttachmentInfo();
                    l.Parent = this;
                    l.FileName = line.Item1;
                    l.Path = line.Item2;
                    l.Date = line.Item3;
                    l.TableName = line.Item4;
                    l.Key = line.Item5;
                    l.ColumnName = line.Item6;
                    l.LineNum = line.Item7;

                    Lines.Add(l);
                }
            }
            catch (Exception)
            {

            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local first means a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

    }
    public class AttachmentInfo
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        public AttachmentInfo()
        {
            OpenAttachment = new BaseCommand(ExeOpenAttachment);
        }
        public AttachmentsModel Parent { get; set; }
        public string FileName { get; set; }
        public string TableName { get; set; }
        public string Key { get; set; }
        public string ColumnName { get; set; }
        public int LineNum { get; set; }
        public string Path { get; set; }
        public DateTime Date { get; set; }

        public BaseCommand OpenAttachment { get; set; }
        public BaseCommand Cancel { get; set; }
        /// <summary>
        /// A reply that does not match the header pattern makes the method do nothing; exceptions
        /// are logged, not rethrown.
        /// </summary>
        public void ExeOpenAttachment(object p)
        {
            try
            {

                var str = BaseModel.AppEngineClient.Commands.GetAttachmentAsBase64(TableName, Key, ColumnName, LineNum).Result;

                // Seperate the header part of the base64 data
                Regex regex = new Regex(@"/(?<Extension>[a-z,A-Z]{1,5});base64,(?<Bytes>.*)");

                // The match is unanchored, so for a reply such as "data:image/png;base64,AAAA" the
                // Extension group gets "png" and Bytes gets "AAAA", with the text before the slash
                // ignored.
                Match match = regex.Match(str);
                if (match.Success)
                {
                    string extension = match.Groups["Extension"].Value;
                    string bytesStr = match.Groups["Bytes"].Value;
                    Guid guid = Guid.NewGuid();

                    // Convert to bytes
                    byte[] bytes = Convert.FromBase64String(bytesStr);

                    string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CylaLia", "PDC", "Attachments");
                    // FileName is resolved to a full path and must start with the folder plus a
                    // trailing separator, so a name with ".." segments or a rooted path landing
                    // elsewhere is logged and refused, and the separator stops a sibling folder
                    // such as "Attachments2" from passing the prefix test.
                    var fileNamePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(path, FileName));
                    string baseFolder = System.IO.Path.GetFullPath(path).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                    if (!fileNamePath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                    {
                        logger.Log(NLog.LogLevel.Error, "Attachment file name resolves outside the attachments folder: " + FileName);
                        return;
                    }

                    // CreateDirectory does nothing when the folder already exists.
                    Directory.CreateDirectory(path);
                    File.WriteAllBytes(fileNamePath, bytes);

                    Process.Start(fileNamePath);

                    // After five seconds the task deletes every file in the folder, ignoring files
                    // it cannot delete, for example ones a viewer still holds open. It then loops
                    // on this file until it no longer exists, waiting five seconds before each
                    // delete attempt and 100 ms after each failure.
                    Task task = new Task(() =>
                    {
                        System.Threading.Thread.Sleep(5000);
                        try
                        {
                            DirectoryInfo source = new DirectoryInfo(path);

                            foreach (FileInfo fi in source.GetFiles())
                            {
                                try
                                {
                                    File.Delete(fi.FullName);
                                }
                                catch { }
                            }
                        }
                        catch { }
                        while (true)
                        {
                            try
                            {
                                if (!File.Exists(fileNamePath))
                                {
                                    break;
                                }
                                System.Threading.Thread.Sleep(5000);
                                File.Delete(fileNamePath);
                                break;
                            }
                            catch (Exception)
                            {
                                System.Threading.Thread.Sleep(100);
                            }
                        }
                    });

                    task.Start();
                }
            }
            catch (AggregateException ae)
            {
                // Blocking on Result wraps service failures in AggregateException, so the inner
                // exception's message is logged when there is one.
                if (ae.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ae.InnerException.Message, ae.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ae.Message, ae);
                }

            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
            }
        }

    }

}
