/*
 * Groups one business item, a business item placeholder and scanner data; each property starts
 * null.
 */
using CylaLia.Model.Scanner;

namespace CylaLia.WebAPI.Model.Placeholders
{
    public class ScannerPlaceholder
    {
        public BusinessItem.BusinessItem BusinessItem { get; set; }
        public BusinessItemPlaceholder PlaceHolder { get; set; }
        public ScannerData ScannerData { get; set; }
    }
}
