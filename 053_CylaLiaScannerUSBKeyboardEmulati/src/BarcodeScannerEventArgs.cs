using System;
using CylaLia.Model.Scanner;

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
            ScannerData = new ScannerData { ScannerValue = Data, RawData = data };
        }

        public string Data { get; private set; }

        /// <summary>The scan as it is sent to the server for decoding.</summary>
        public ScannerData ScannerData { get; private set; }
    }
}
