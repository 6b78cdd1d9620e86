/*
 * Turns keystrokes from a scanner that types like a keyboard into whole barcodes, raising
 * BarcodeScan once per code. Mode picks one of two independent paths: OnTextComposition reads WPF
 * text input, registered through the constructor or AddTextInputHandler, and KeyDown, which the
 * caller must attach to a key event, translates virtual keys through ToUnicode. Each path keeps
 * its own buffer and scanning flag. It starts collecting on a start marker or the Preffix text,
 * and on an end marker or the Suffix text it strips Preffix and Suffix and raises the event with
 * the collected characters.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;


namespace CylaLia.Scanner.USBKeyboardEmulation
{
    /// <summary>
    /// Selects which handler is active; the other handler returns at once.
    /// </summary>
    public enum BarcodeMode
    {
        KeyDown, TextComparison
    }
    /// <summary>
    /// Used to Get Keyboard Input From HandHeld Barcode Scanner
    /// </summary>
    public class KeyboardInputReader
    {
        /// <summary>
        /// Win32 call that translates a virtual key plus a 256-byte key-state array into characters
        /// written to receivingBuffer.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int ToUnicode(uint virtualKeyCode, uint scanCode, byte[] keyboardState, [Out, MarshalAs(UnmanagedType.LPWStr, SizeConst = 64)] StringBuilder receivingBuffer, int bufferSize, uint flags);
      
        private bool isScanning = false;
        public delegate void BarcodeKeyReadedDelegate(object sender, TextCompositionEventArgs e);
        public event BarcodeKeyReadedDelegate KeyReaded;

        public delegate void BarcodeScanEventHandler(object sender, BarcodeScannerEventArgs e);
        public event BarcodeScanEventHandler BarcodeScan;

        /// <summary>
        /// Text-mode buffer. It is cleared on each start match or once it passes 1000 characters,
        /// but not after a barcode is raised.
        /// </summary>
        private StringBuilder scannedData = new StringBuilder();

        public BarcodeMode Mode = BarcodeMode.TextComparison;
        public string Preffix = String.Empty;
        public string Suffix = String.Empty;

        /// <summary>
        /// Key-mode flag set by a left Ctrl press and kept until a start or end match resets it.
        /// </summary>
        bool _LeftCtrlDown;
        bool _Scanning;
        StringBuilder _ScanData = new StringBuilder();

        public KeyboardInputReader(DependencyObject dependecnyObject)
        {
            TextCompositionManager.AddTextInputHandler(dependecnyObject, new TextCompositionEventHandler(OnTextComposition));
        }

        public KeyboardInputReader()
        {

        }
        public void AddTextInputHandler(DependencyObject dependecnyObject)
        {
            TextCompositionManager.AddTextInputHandler(dependecnyObject, new TextCompositionEventHandler(OnTextComposition));
        }

        void OnTextComposition(object sender, TextCompositionEventArgs e)
        {
            if (Mode != BarcodeMode.TextComparison)
                return;

            if (KeyReaded != null)
                KeyReaded(this, e);
             
            // Caps growth while no markers arrive: a buffer of 1001 stray characters is dropped
            // before the next one is appended.
            if (scannedData.Length > 1000)
                scannedData.Clear();

            // Control characters come through ControlText with an empty Text, so one of the two
            // always lands in the buffer.
            if(!string.IsNullOrEmpty(e.Text))            
                scannedData.Append(e.Text);
            else
                scannedData.Append(e.ControlText);

            if (!isScanning)
            {
                // Starts on character 2, seen in ControlText or as the first ASCII byte of Text,
                // or when the buffer holds Preffix. Clearing drops the marker and prefix so only
                // the code body is collected.
                if (e.ControlText.Equals(Convert.ToChar(2) + "", StringComparison.InvariantCultureIgnoreCase) || (!string.IsNullOrEmpty(e.Text) &&  Convert.ToByte(Encoding.ASCII.GetBytes(e.Text).FirstOrDefault())  == 2|| ( !string.IsNullOrEmpty(Preffix) && scannedData.ToString().Contains(Preffix))))
                {
                    isScanning = true;
                    scannedData.Clear();
                    return;
                }  
                      
            }
            if (isScanning)
            {
                // Ends on character 3 or when the buffer holds Suffix. The end character was
                // already appended above, so it is removed below.
                if (e.ControlText.Equals(Convert.ToChar(3) + "", StringComparison.InvariantCultureIgnoreCase) || (!string.IsNullOrEmpty(e.Text) && Convert.ToByte(Encoding.ASCII.GetBytes(e.Text).FirstOrDefault()) == 3 || (!string.IsNullOrEmpty(Suffix) && scannedData.ToString().Contains(Suffix))))
                {
                    isScanning = false;
                    scannedData.Replace(Convert.ToChar(3) + "", "");
                    if (!string.IsNullOrEmpty(Preffix))
                        scannedData.Replace(Preffix, "");

                    if (!string.IsNullOrEmpty(Suffix))
                        scannedData.Replace(Suffix, "");

                    if (BarcodeScan != null)
                        BarcodeScan(this, new BarcodeScannerEventArgs(scannedData.ToString().ToCharArray()));

                }
            }


        }


        /// <summary>
        /// Builds a key state in which only Shift, or Ctrl plus Alt for AltGr, is marked pressed
        /// (0xff), then asks ToUnicode for that key's characters. The return count is ignored and
        /// the buffer text is returned as is.
        /// </summary>
        private static string GetCharsFromKeys(System.Windows.Forms.Keys keys, bool shift, bool altGr)
        {
            var buf = new StringBuilder(256);
            var keyboardState = new byte[256];
            if (shift)
                keyboardState[(int)System.Windows.Forms.Keys.ShiftKey] = 0xff;
            if (altGr)
            {
                keyboardState[(int)System.Windows.Forms.Keys.ControlKey] = 0xff;
                keyboardState[(int)System.Windows.Forms.Keys.Menu] = 0xff;
            }
            ToUnicode((uint)keys, 0, keyboardState, buf, 256, 0);
            string c = buf.ToString();
            return c;
        }

        /// <summary>
        /// Converts WPF Key to int
        /// </summary>
        /// <param name="key">Key to convert</param>
        /// <returns>int value</returns>
        private int GetIntFromKey(Key key)
        {
           return  KeyInterop.VirtualKeyFromKey(key);
        }

        public void KeyDown(object sender, KeyEventArgs e)
        {
            if (Mode != BarcodeMode.KeyDown)
                return;

            // 162 is the Win32 virtual-key code of left Ctrl. The press is only recorded and is
            // not appended.
            if (GetIntFromKey(e.Key) == 162)
            {
                _LeftCtrlDown = true;
                return;
            }

            // Translated without Shift or Ctrl state, so letters arrive in lower case; Ctrl+C
            // appends c here.
            _ScanData.Append(GetCharsFromKeys((System.Windows.Forms.Keys)GetIntFromKey(e.Key), false, false));

            if (_Scanning)
            {
                // Ends on left Ctrl then C (virtual key 67), on a key WPF reports as Key.System,
                // or when Suffix appears in the buffer, compared case-insensitively.
                if (_LeftCtrlDown && GetIntFromKey(e.Key) == 67 || e.Key == Key.System  || (!string.IsNullOrEmpty(Suffix) && _ScanData.ToString().ToUpper().Contains(Suffix.ToUpper()) ))
                {
                    _Scanning = false;
                    // Removes the c appended for a Ctrl+C ending, so 12345c becomes 12345.
                    if (_LeftCtrlDown && GetIntFromKey(e.Key) == 67 && _ScanData.Length > 0)
                        _ScanData.Length--;
                    _LeftCtrlDown = false;
                    // Upper-cases the buffer so the upper-cased Preffix and Suffix replacements
                    // match; the event therefore carries upper-case text.
                    _ScanData = new StringBuilder(_ScanData.ToString().ToUpper());
                    if (!string.IsNullOrEmpty(Preffix) )
                        _ScanData.Replace(Preffix.ToUpper(), "");

                    if (!string.IsNullOrEmpty(Suffix) )
                        _ScanData.Replace(Suffix.ToUpper(), "");

                    // An empty result, such as an end marker right after the start, raises
                    // nothing.
                    if (_ScanData != null && _ScanData.ToString().Count() > 0 && BarcodeScan != null)
                    {
                        BarcodeScan(this, new BarcodeScannerEventArgs(_ScanData.ToString().ToCharArray()));
                    }

                }
            }
            else
            {
                // Starts on left Ctrl then B (virtual key 66), on a Key.System key, or when
                // Preffix appears in the buffer. Clearing discards the b or prefix just collected.
                if (_LeftCtrlDown && GetIntFromKey(e.Key) == 66 || e.Key == Key.System || (!string.IsNullOrEmpty(Preffix) && _ScanData.ToString().ToUpper().Contains(Preffix.ToUpper())))
                {
                    _Scanning = true;
                    _LeftCtrlDown = false;
                    _ScanData.Clear();
                }

            }
        }
    }
}
