/*
 * Converts the CT_Box resource bitmap to an HICON and wraps that handle in a System.Drawing.Icon.
 */
using System;

namespace CylaLia.ServiceManager {
    using System;

    public static class Ikona {
        public static System.Drawing.Icon getIcon()
        {

            IntPtr Hicon = Properties.Resources.CT_Box.GetHicon();
            System.Drawing.Icon newIcon = System.Drawing.Icon.FromHandle(Hicon);
            return newIcon;
        }
    }
}
