/*
 * Pairs a string value with a raw character array and offers the array as text.
 */
namespace CylaLia.Model.Scanner
{
    public class ScannerData
    {
        public string ScannerValue { get; set; }
        public char[] RawData { get; set; }

        public string RawDataString
        {
            // Null or empty RawData gives an empty string instead of null.
            get { if (RawData != null && RawData.Length > 0) return new string(RawData); return ""; }
        }
    }
}
