/*
 * Shows a folder picker owned by the current foreground window and leaves the choice in
 * SelectedPath. Callers may set SelectedPath first to preselect a folder, call GetSelectedPath,
 * then read SelectedPath, which is empty if the user cancelled.
 */
using System;
using System.Windows.Forms;

namespace CylaLia.Core.UI.FileDialogs
{
    public class FolderDialogClass
    {
        private FolderBrowserDialog _oFileDialog = null;

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr GetForegroundWindow();

        public string SelectedPath
        {
            get
            {
                return this._oFileDialog.SelectedPath;
            }
            set
            {
                this._oFileDialog.SelectedPath = value;
            }
        }

        public FolderDialogClass()
        {
            _oFileDialog = new FolderBrowserDialog();
        }

        public void GetSelectedPath()
        {
            try
            {
                DialogResult result;

                // Wrapping the foreground window as owner ties the modal dialog to that window
                // instead of opening it without a parent.
                IntPtr FocusHwnd = GetForegroundWindow();
                WindowWrapper PopUpWindow = new WindowWrapper(FocusHwnd);

                result = this._oFileDialog.ShowDialog(PopUpWindow);

                if (result != DialogResult.OK)
                {
                    this._oFileDialog.SelectedPath = string.Empty;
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
