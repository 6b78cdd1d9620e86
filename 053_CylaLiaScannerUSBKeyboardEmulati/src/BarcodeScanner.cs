using System;

namespace CylaLia.Scanner
{
    /// <summary>
    /// A barcode reader as the client sees it: raises BarcodeScan with the characters of each
    /// finished scan. Dispose(true) drops every subscriber.
    /// </summary>
    public abstract class BarcodeScanner : IDisposable
    {
        public delegate void BarcodeScanEventHandler(object sender, BarcodeScannerEventArgs e);

        public event BarcodeScanEventHandler BarcodeScan;

        protected void OnBarcodeScan(string data)
        {
            var handler = BarcodeScan;
            if (handler != null)
                handler(this, new BarcodeScannerEventArgs(data.ToCharArray()));
        }

        public void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing)
        {
            if (disposing)
                BarcodeScan = null;
        }
    }
}
