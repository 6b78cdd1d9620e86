/*
 * Holds one scan result; RawDataString rebuilds text from RawData and gives an empty string when
 * RawData is null or empty. Only ScannerValue starts non-null.
 */
namespace CylaLia.Model.Scanner
{
   public class ScannerData
    {
       public ScannerData() {
           ScannerValue = "";
       }
       public string ScannerValue { get; set; }
        public char[] RawData { get; set; }
        public string RawDataString { get {
            return RawData!=null && RawData.Length>0?new string(RawData):"";
        } }

        public int WMSTransaction { get; set; }
        public string WMSFormId { get; set; }      
        
    }
}
