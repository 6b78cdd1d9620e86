/*
 * Runs an action on a control's UI thread, marshalling through a blocking Invoke when the caller
 * is on another thread.
 */
using System;
using System.Windows.Forms;

namespace CylaLia.Tools.CF
{
    public static class Extensions
    {
        
        public static void InvokeIfRequired(this Control c, Action<Control> action)
        {
            if (c.InvokeRequired)
                c.Invoke(new Action(() => action(c)));
            else
                action(c);
        }
    }
}
