/*
 * Event data pairing an integer key code with three settable string identifier properties.
 */
using System;

namespace CylaLia.WebAPI.Client.KeyboardHandler
{
    public class KeyboardEventArgs:EventArgs
    {
        public String PresenterUID { get; set; }
        public String SamrtPartUID { get; set; }
        public String controlUID { get; set; }
        public int KeyCode { get; set; }
    }
}
