/*
 * Creates the format-specific decoder for a numeric type code: 0 gives a GS1 decoder, 1 an Odette
 * decoder, 2 a custom decoder, and any other code returns null. The prefix, suffix and group
 * separator codes become the decoder's framing characters.
 */
using System.Collections.Generic;
using CylaLia.Barcode.Decoder.Custom;
using CylaLia.Barcode.Decoder.GS1;
using CylaLia.Barcode.Decoder.Odette;

namespace CylaLia.Barcode.Decoder
{
    public class BarcodeFactory
    {
        /// <summary>
        /// Handed to every GS1 decoder created here; all options start off or empty.
        /// </summary>
        public static Dictionary<string,object> Settings = new Dictionary<string, object>()
        {
            {"CommonGS1ScannnerStartTrimZeroWhenUsePrefixGTIN", false},
            {"CommonPartNumberWhenScanItem", false},
            {"ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate", false},
            {"ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator", ""},
        };

        public static BarcodeDecoder CreateDecoder(int decoderType, int prefix,int sufix,int groupSeparator)
        {
            if (decoderType == 0)
            {
                return new GS1BarcodeDecoder(Settings, prefix, sufix, groupSeparator);
            }
            if (decoderType == 1)
            {
                return new OdetteBarcodeDecoder(prefix,sufix, groupSeparator);
            }
            if (decoderType == 2)
            {
                return new CustomDecoder(prefix,sufix,groupSeparator);
            }
            
            return null;
        }
    }
}
