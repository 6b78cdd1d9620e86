/*
 * Describes a decoder: its flags, its processing rules and the variables they share, where the
 * variable with Id 0 holds the raw scanned barcode.
 */
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.Barcoder
{
    public class BarcodeDecoderHeader
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public bool Enabled { get; set; }
        public bool UseGs1Decoder { get; set; }
        public List<IBarcodeProcessingRule> Rules { get; set; }
        public List<BarcodeVariable> BarcodeVariables { get; set; }
        internal void SetBarcodeValue(string barcode)
        {
            // Only the first variable with Id 0 gets the barcode; if there is none, nothing
            // happens.
            var v = BarcodeVariables.Where(x => x.Id == 0).FirstOrDefault();
            if (v != null)
                v.Value = barcode;
        }
    }

}
