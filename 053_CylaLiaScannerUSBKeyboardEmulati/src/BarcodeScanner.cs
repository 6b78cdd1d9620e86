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

        /// <summary>False after Stop: scans are then not reported.</summary>
        public bool Enabled { get; private set; } = true;

        /// <summary>Drops any half-read scan.</summary>
        public virtual void Initialize()
        {
        }

        public void Start()
        {
            Enabled = true;
        }

        public void Stop()
        {
            Enabled = false;
        }

        protected void OnBarcodeScan(string data)
        {
            var handler = BarcodeScan;
            if (!Enabled)
                return;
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
