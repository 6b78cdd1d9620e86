/*
 * Builds a legacy BarcodeDecoder from calculated barcode variables. The value of the variable with
 * Id 0 becomes both Barcode and RawData. Every other variable becomes a recognized identification
 * key, named by its GS1 code when it has one and by its name otherwise.
 */
using CylaLia.Barcode.Decoder;
using CylaLia.Barcode.Decoder.Custom;
using CylaLia.WMS.API.Barcoder;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.Barcoder
{
    public class BarcoderFactory
    {
        public BarcodeDecoder Create(IEnumerable<BarcodeVariable> calculatedVariables)
        {
            BarcodeDecoder legacyDecoder = new Barcode2(0, 0, 29);

            foreach (BarcodeVariable variable in calculatedVariables)
            {
                // Id 0 marks the variable that holds the full barcode, not a single field.
                if (variable.Id == 0)
                {
                    legacyDecoder.Barcode = variable.Value.ToString();
                    legacyDecoder.RawData = variable.Value.ToString();
                }
                else
                {
                    string key = variable.GS1 != null ? variable.GS1.Code : variable.Name;
                    string value = variable.Value.ToString();

                    // When two variables map to the same key, the first one's value is kept and
                    // later ones are ignored.
                    if (!legacyDecoder.RecognizedIdentificationKeys.ContainsKey(key))
                    {
                        legacyDecoder.RecognizedIdentificationKeys.Add(key, value);
                    }
                }
            }

            return legacyDecoder;
        }
    }
}
