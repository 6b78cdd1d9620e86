using System.Text;
using System.Windows.Forms;

namespace CylaLia.Scanner.USBKeyboardEmulation
{
    /// <summary>
    /// Keyboard-wedge scanner for Windows Forms: hooked to a form's KeyPress, it collects the
    /// characters between the prefix and the suffix character (their codes come from the
    /// ScannerPrefix/ScannerSufix settings) and raises BarcodeScan with them. The keys of a scan
    /// are marked handled, so they do not reach the focused control; other keys pass through.
    /// </summary>
    public class USBKeyboardEmulation : BarcodeScanner
    {
        private readonly char _prefix;
        private readonly char _suffix;
        private readonly StringBuilder _data = new StringBuilder();
        private bool _scanning;

        public USBKeyboardEmulation(int prefix, int suffix)
        {
            _prefix = (char)prefix;
            _suffix = (char)suffix;
        }

        public override void Initialize()
        {
            _scanning = false;
            _data.Clear();
        }

        public void KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == _prefix)
            {
                // A new prefix starts over, dropping a scan that never got its suffix.
                _scanning = true;
                _data.Clear();
                e.Handled = true;
                return;
            }
            if (!_scanning)
                return;
            e.Handled = true;
            if (e.KeyChar == _suffix)
            {
                _scanning = false;
                OnBarcodeScan(_data.ToString());
                _data.Clear();
                return;
            }
            _data.Append(e.KeyChar);
        }
    }
}
