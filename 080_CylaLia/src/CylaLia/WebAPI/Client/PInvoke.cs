using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace CylaLia.WebAPI.Client
{
    /// <summary>
    /// Calls outside the client: a window message to a control (the keyboard shortcuts' click)
    /// and the switch to the PDC terminal program installed beside this one.
    /// </summary>
    public static class PInvoke
    {
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Starts the PDC terminal (CylaLia.PDC.exe in the client's folder); a missing program
        /// throws, and the caller reports it.
        /// </summary>
        public static void SwitchToPDC()
        {
            var pdc = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CylaLia.PDC.exe");
            if (!File.Exists(pdc))
                throw new FileNotFoundException("PDC program not found", pdc);
            Process.Start(pdc);
        }
    }
}
