/*
 * Lists the attachments for one time-registry entry in a window. The constructor asks the app
 * engine for the attachment rows of the entry's order and item, using the source flags held by the
 * entry's parent. It turns each row into an AttachmentInfo that can open itself. Title and line
 * changes raise PropertyChanged for binding, and the cancel command closes the window passed to
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using CylaLia.PDC.Data.Base;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using NLog;

namespace CylaLia.PDC.Data.Model
{
    public class AttachmentsModel : INotifyPropertyChanged
    {
        public List<string> filesToDelete;
        private string _Tilte;
        private ObservableCollection<AttachmentInfo> _Line;
        public string Tilte { get => _Tilte; set { _Tilte = value; OnPropertyChanged("Tilte"); } }
        public ObservableCollection<AttachmentInfo> Lines { get => _Line; set { _Line = value; OnPropertyChanged("Lines"); } }

        public TimeRegistryEntry Parent { get; set; }

        public BaseCommand Cancel { get; set; }

        private void ExecCancel(object p)
        {
            MahApps.Metro.Controls.MetroWindow window = (MahApps.Metro.Controls.MetroWindow)p;
            window.Close();
        }

        /// <summary>
        /// Waits synchronously on GetAttachments and swallows any exception, including one from a
        /// null parent, so Lines may end up empty or only partly filled.
        /// </summary>
        public AttachmentsModel(TimeRegistryEntry parent)
        {
            try
            {
                filesToDelete = new List<string>();
                this.Cancel = new BaseCommand(new Action<object>(ExecCancel));
                this.Lines = new ObservableCollection<AttachmentInfo>();
                var data = new AttachmentsReqData
                {
                    MorDocEntry = parent.MorDocEntry,
                    MorItemCode = parent.ItemCode,
                    attachmentsFromBOM = parent.Parent.attachmentsFromBOM,
                    attachmentsFromMor = parent.Parent.attachmentsFromMor,
                    attachmentsFromItemDetails = parent.Parent.attachmentsFromItemDetails
                };
                var res = BaseModel.AppEngineClient.Commands.GetAttachments(data);
                foreach (var row in res.Result)
                {
                    AttachmentInfo info = new AttachmentInfo();
                    // Tuple items map by position: item 1 is the file name, 2 the path, 3 the
                    // date, and 4 to 7 the table, key, column and line number that AttachmentInfo
                    // later sends back to fetch the content.
                    info.Parent = this;
                    info.FileName = row.Item1;
                    info.Path = row.Item2;
                    info.Date = row.Item3;
                    info.TableName = row.Item4;
                    info.Key = row.Item5;
                    info.ColumnName = row.Item6;
                    info.LineNum = row.Item7;
                    this.Lines.Add(info);
                }
            }
            catch (Exception exc) { }
        }

        #region
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string name)
        {
            // Copying the handler first means that a subscriber removed between the null check and
            // the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
