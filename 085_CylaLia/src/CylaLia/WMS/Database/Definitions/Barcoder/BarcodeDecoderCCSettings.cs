/*
 * Holds two lists, decoder assignments and decoder definitions; the constructor creates both
 * empty, so callers can add to them without null checks.
 */
using CustomCofiguration.Barcoder;
using System.Collections.Generic;

namespace CylaLia.WMS.Database.Definitions.Barcoder
{
    public class BarcodeDecoderCCSettings
    {
        public List<BarcodeDecoderAssignmentCCModel> BarcodeDecoderAssignments { get; set; }
        public List<BarcodeDecoderCCModel> BarcodeDecoders { get; set; }

        public BarcodeDecoderCCSettings()
        {
            BarcodeDecoders = new List<BarcodeDecoderCCModel>();
            BarcodeDecoderAssignments = new List<BarcodeDecoderAssignmentCCModel>();
        }
    }
}
