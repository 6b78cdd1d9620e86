using System;

namespace CylaLia.Scanner
{
    /// <summary>
    /// Event data of one finished scan: the characters read between the start and end markers.
    /// </summary>
    public class BarcodeScannerEventArgs : EventArgs
    {
        public BarcodeScannerEventArgs(char[] data)
        {
            Data = new string(data);
        }

        public string Data { get; private set; }
    }
}
