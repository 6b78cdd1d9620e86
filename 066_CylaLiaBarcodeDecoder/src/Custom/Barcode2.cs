/*
 * Reads already-decoded identifier values through the base decoder's HasValue and GetValue and
 * maps them to the item, batch, quantity and logistics fields. Parse stores nothing here, so
 * whatever HasValue and GetValue return must come from state the base class holds. Each string
 * getter returns an empty string when its identifier is absent. The quantity getters are the only
 * ones that reshape values: they fall back through several identifiers and turn an embedded
 * decimal-count digit into a decimal point before parsing.
 */
using CylaLia.Barcode.Decoder;
using CylaLia.WebAPI.Model;

namespace CylaLia.Barcode.Decoder.Custom
{
    public class Barcode2 : BarcodeDecoder
    {
        /// <summary>
        /// The three separator values go unchanged to the base constructor, and Decoder is set to
        /// GS1 so callers using IBarcodeDecoder.Decoder see this type.
        /// </summary>
        public Barcode2(int prefix, int sufix, int groupSeparator)
            : base(prefix, sufix, groupSeparator)
        {
            Decoder = DecoderType.GS1;
        }

        /// <summary>
        /// Returns true for any input, null included, and leaves all state untouched.
        /// </summary>
        public override bool Parse(string toParse)
        {
            return true;
        }

        /// <summary>
        /// The string getters follow one pattern: check HasValue first and return an empty string,
        /// never null, when the identifier is missing.
        /// </summary>
        public override string GetBatch()
        {
            if (HasValue(SupportedApplicationIdentifier.BatchNumber))
                return GetValue(SupportedApplicationIdentifier.BatchNumber);
            else
                return string.Empty;
        }

        public override string GetBinOrWhsCode()
        {
            if (HasValue(SupportedApplicationIdentifier.BinOrWhs))
                return GetValue(SupportedApplicationIdentifier.BinOrWhs);
            else
                return string.Empty;
        }

        public override string GetCustomer()
        {
            if (HasValue(SupportedApplicationIdentifier.BP))
                return GetValue(SupportedApplicationIdentifier.BP);
            else
                return string.Empty;
        }

        public override string GetDocNumber()
        {
            if (HasValue(SupportedApplicationIdentifier.DocNum))
                return GetValue(SupportedApplicationIdentifier.DocNum);
            else
                return string.Empty;
        }

        public override string GetFilterText()
        {
            if (HasValue(SupportedApplicationIdentifier.FilterText))
                return GetValue(SupportedApplicationIdentifier.FilterText);
            else
                return string.Empty;
        }

        /// <summary>
        /// Uses the first identifier present, in this priority: ItemCode, GTIN, GTINInLogisticUnit,
        /// PartNumber. A barcode carrying both an ItemCode and a GTIN yields the ItemCode.
        /// </summary>
        public override string GetItemCodeIdentifier()
        {
            if (HasValue(SupportedApplicationIdentifier.ItemCode))
                return GetValue(SupportedApplicationIdentifier.ItemCode);
            if (HasValue(SupportedApplicationIdentifier.GTIN))
                return GetValue(SupportedApplicationIdentifier.GTIN);
            if (HasValue(SupportedApplicationIdentifier.GTINInLogisticUnit))
                return GetValue(SupportedApplicationIdentifier.GTINInLogisticUnit);
            if (HasValue(SupportedApplicationIdentifier.PartNumber))
                return GetValue(SupportedApplicationIdentifier.PartNumber);

            return string.Empty;
        }

        /// <summary>
        /// Tries Quantity, then NumberOfUnitInLogisticUnit, then TradeUnit, then the custom
        /// Quantity identifier, returning the first that is present. When none is present it
        /// returns 0.
        /// </summary>
        public override double GetQuantity()
        
        {
            if (HasValue(SupportedApplicationIdentifier.Quantity))
                return GetQuantity(SupportedApplicationIdentifier.Quantity);

            if (HasValue(SupportedApplicationIdentifier.NumberOfUnitInLogisticUnit))
            {
                string val = GetValue(SupportedApplicationIdentifier.NumberOfUnitInLogisticUnit);
                int quantity = 0;
                // A value that isn't a whole number leaves quantity at 0, so 0 is returned rather
                // than an exception.
                int.TryParse(val, out quantity);
                return quantity;
            }
            if (HasValue( SupportedApplicationIdentifier.TradeUnit))
            {
                double quantity = 0;
                string val = GetValue(SupportedApplicationIdentifier.TradeUnit);
                // The second character gives the number of decimals, so the value needs at least
                // two characters. A non-digit gives -1 from GetNumericValue, which takes the
                // no-decimals branch.
                int decimals = (int)char.GetNumericValue(val[1]);

                if (decimals > 0)
                {
                    val = val.Substring(2);
                    // For "A2012345", decimals is 2, the substring is "012345" and the point goes
                    // four characters in, giving "0123.45" for ParseToDouble.
                    val = val.Insert(val.Length - decimals, ".");
                    quantity = NumberParser.ParseToDouble(val);
                }
                else
                {
                    quantity = NumberParser.ParseToDouble(val.Substring(2));
                }
                return (double)quantity;
            }
        
                  
           
            if (HasValue(CustomDecoderAdditionalIdentifiers.Quantity))
            {

             
                string val = GetValue(CustomDecoderAdditionalIdentifiers.Quantity);
                #region doubleParse
                double quantity = 0;
                // Unlike the other branches, this one uses double.TryParse with the current
                // culture and yields 0 when parsing fails.
                double.TryParse(val, out quantity);
                #endregion doubleParse
                return quantity;
            }
            return 0;
        }

        /// <summary>
        /// Only SupportedApplicationIdentifier.Quantity is handled; any other identifier returns 0
        /// without reading a value.
        /// </summary>
        public override double GetQuantity(SupportedApplicationIdentifier ai)
        {
            if (ai == SupportedApplicationIdentifier.Quantity)
            {
                string val = GetValue(ai);
                try
                {
                    // Only a seven-character value is treated as a decimal-count digit followed by
                    // six digits. With "2012345" the remainder "012345" becomes "0123.45". Other
                    // lengths are parsed as they stand.
                    if (val.Length == 7)
                    {
                        char decimalsChar = val[0];
                        val = val.Substring(1);
                        int decimals = (int)char.GetNumericValue(decimalsChar);
                        if (decimals > 0)
                            val = val.Insert(val.Length - decimals, ".");
                    }
                }
                catch
                {
                    // Insert throws when the digit exceeds six. val may already have lost its
                    // first character by then, so the raw value is fetched again and parsed
                    // unchanged.
                    val = GetValue(ai); ;
                }
                return NumberParser.ParseToDouble(val);
            }

            return 0;
        }

        public override string GetRevision()
        {
            if (HasValue(SupportedApplicationIdentifier.Revision))
                return GetValue(SupportedApplicationIdentifier.Revision);
            else
                return string.Empty;
        }

        public override string GetSerial()
        {
            if (HasValue(SupportedApplicationIdentifier.SerialNumber))
                return GetValue(SupportedApplicationIdentifier.SerialNumber);
            else
                return string.Empty;
        }

        public override string GetSUIdentifier()
        {
            if (HasValue(SupportedApplicationIdentifier.SU))
                return GetValue(SupportedApplicationIdentifier.SU);
            else
                return string.Empty;
        }

        public override string GetSUSSCC()
        {
            if (HasValue(SupportedApplicationIdentifier.SSCC))
                return GetValue(SupportedApplicationIdentifier.SSCC);
            else
                return string.Empty;
        }
    }
}
