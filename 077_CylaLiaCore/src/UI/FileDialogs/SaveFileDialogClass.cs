/*
 * Shows a save-file dialog owned by the current foreground window and leaves the chosen path in
 * FileName. Set Filter, InitialDirectory and optionally FileName before calling GetFileName.
 * Afterwards FileName holds the path, or is empty when the user cancelled, so callers test for
 * empty before writing.
 */
using System;
using System.Windows.Forms;
using ASD = System.Windows.Forms;

namespace CylaLia.Core.UI.FileDialogs
{
    public class SaveFileDialogClass
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr GetForegroundWindow();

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

        /// <summary>
        /// Takes WinForms description and pattern pairs split by bars, e.g. "Text files|*.txt|All
        /// files|*.*"; a malformed value makes the setter throw ArgumentException.
        /// </summary>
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

        private ASD.SaveFileDialog _oFileDialog = null;

        public SaveFileDialogClass()
        {
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // so browsing does not shift relative paths.
            _oFileDialog = new ASD.SaveFileDialog { RestoreDirectory = true };
        }

        public void GetFileName()
        {
            try
            {
                DialogResult result;
                IntPtr FocusHwnd = GetForegroundWindow();

                WindowWrapper PopUpWindow = new WindowWrapper(FocusHwnd);

                result = this._oFileDialog.ShowDialog(PopUpWindow);

                if (result != DialogResult.OK)
                {
                    this._oFileDialog.FileName = string.Empty;
                }
                PopUpWindow = null;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
