/*
 * Pairs a decoder header with an assignment code string.
 */
using System.Text;

namespace CylaLia.WMS.API.Barcoder
{
    public class CurrentDecoderPlaceholder
    {
        public BarcodeDecoderHeader Decoder { get; set; }
        public string AssignmentCode { get; set; }
    }
}
