/*
 * Adapts a raw window handle to IWin32Window so WinForms dialogs can take a native window, such as
 * the current foreground one, as their owner.
 */
using System;
using System.Windows.Forms;

namespace CylaLia.Core.UI.FileDialogs
{
    public class WindowWrapper : IWin32Window
    {
        #region declarations

        private IntPtr _hwnd;

        #endregion declarations

        #region properties

        public virtual IntPtr Handle
        {
            get { return _hwnd; }
        }

        #endregion properties

        #region constructor

        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        #endregion constructor
    }
}
