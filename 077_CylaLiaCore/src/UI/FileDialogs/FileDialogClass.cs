/*
 * Wraps an OpenFileDialog so its filter, start folder and file name can be set before showing and
 * read back afterward from the calling thread. GetFileName makes the current foreground window the
 * dialog's owner. If the result is not OK, it clears FileName so callers see an empty path.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CylaLia.Core.UI.FileDialogs
{
    public class FileDialogClass
    {
        /// <summary>
        /// The dialog is created once in the constructor, and every property reads or writes it
        /// directly.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog _oFileDialog;

        public string FileName
        {
            get
            {
                return this._oFileDialog.FileName;
            }
            set
            {
                this._oFileDialog.FileName = value;
            }
        }

        public string Filter
        {
            get
            {
                return this._oFileDialog.Filter;
            }
            set
            {
                this._oFileDialog.Filter = value;
            }
        }

        public string InitialDirectory
        {
            get
            {
                return this._oFileDialog.InitialDirectory;
            }
            set
            {
                this._oFileDialog.InitialDirectory = value;
            }
        }

        public FileDialogClass()
        {
            // RestoreDirectory makes the dialog restore the process's current directory on close,
            // so browsing leaves relative paths elsewhere unaffected.
            this._oFileDialog = new System.Windows.Forms.OpenFileDialog()
            {
                RestoreDirectory = true
            };
        }

        public void GetFileName()
        {
            try
            {
                // The foreground window's handle is wrapped so it can be passed to ShowDialog as
                // the owner, keeping the dialog above that window.
                IntPtr foregroundWindow = FileDialogClass.GetForegroundWindow();
                WindowWrapper windowWrapper = new WindowWrapper(foregroundWindow);
                if (this._oFileDialog.ShowDialog(windowWrapper) != System.Windows.Forms.DialogResult.OK)
                {
                    // Cancel or closing the dialog replaces any preset name with an empty string.
                    this._oFileDialog.FileName = string.Empty;
                }
                windowWrapper = null;
            }
            catch (Exception exception)
            {
                throw;
            }
        }

        [DllImport("user32.dll", CharSet=CharSet.None, ExactSpelling=false)]
        private static extern IntPtr GetForegroundWindow();
    }
}
