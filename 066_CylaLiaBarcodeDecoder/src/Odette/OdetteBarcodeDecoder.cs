/*
 * Reads Odette-style labels, where single-letter and two-digit identifiers precede values, using
 * the generic BarcodeDecoder parser. The constructor registers the identifiers and sets the
 * decoder type. After Parse, each getter checks HasValue on one or more identifiers in priority
 * order and returns the first value found. Otherwise it falls back to an empty string, zero or
 * RawData. Several of the constants share the same letter.
 */
using System;
using System.Text;
using CylaLia.WebAPI.Model;

namespace CylaLia.Barcode.Decoder.Odette
{
    public class OdetteBarcodeDecoder : BarcodeDecoder
    {
        public const string OdetteItemCode = "P";
        public const string OdettePartNumber = "P";
        public const string OdetteBP = "V";
        public const string OdetteQty = "Q";
        public const string OdetteDocEntry = "N";
        public const string OdetteBatchNumber = "H";
        public const string OdetteSerialNumber = "S";
        public const string OdetteSU = "93";
        public const string OdetteBinOrWhs = "";
        public const string OdettePurchaseOrderNo = "N";
        public const string OdetteSSCC = "S";
        public const string OdetteProductionDate = "D";
        public const string OdetteDocNum = "N";
        public OdetteBarcodeDecoder(int prefix, int sufix, int groupSeparator) : base(prefix, sufix, groupSeparator)
        {
            // Must be set before any call that maps an application identifier, because
            // BarcodeEnumsTools maps identifiers per decoder type.
            this.Decoder = DecoderType.Odette;
            IdentificationKeys.Add(new IdentificationKey(DecoderType.Odette, "P", IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.Odette, "V", IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.Odette, "Q", IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.Odette, "H", IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.Odette, "N", IdKeyLength.Flexible));
            // A name registered twice resolves to its first registration, since lookups take the
            // first match; both entries here are flexible.
            IdentificationKeys.Add(new IdentificationKey(DecoderType.Odette, "N", IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.Odette, "S", IdKeyLength.Flexible));
            // The "D" value is always read as 8 characters, separators included.
            IdentificationKeys.Add(new IdentificationKey(DecoderType.Odette, "D", IdKeyLength.Fixed,8));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.Odette, "S", IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.Odette, "P", IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.Odette, "91", IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.Odette, "92", IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.Odette, "93", IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.Odette, "94", IdKeyLength.Flexible));
            // The parser ignores the 7 because the key is flexible; GetQuantity checks for the
            // 7-character form itself.
            IdentificationKeys.Add(new IdentificationKey(DecoderType.Odette, "95", IdKeyLength.Flexible,7));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.Odette, "99", IdKeyLength.Flexible));
            IdentificationKeys.Add(new IdentificationKey(DecoderType.Odette, "10", IdKeyLength.Flexible));
        }

        public override string GetItemCodeIdentifier()
        {
            // The letter identifier wins over "91" when both are present.
            if (HasValue(OdetteItemCode))
            {
                return GetValue(OdetteItemCode);
            }
            
            if (HasValue("91"))
            {
                return GetValue("91");
            }
            return "";
        }

        public override double GetQuantity()
        {
            if (HasValue(OdetteQty))
            {
                // "Q" takes priority over "95".
                return NumberParser.ParseToDouble(GetValue(OdetteQty));
            }
            if (HasValue("95"))
            {
                string qtyStringValue = GetValue("95");

                // In a 7-character "95" value, the first digit gives the number of decimal places:
                // "2001250" becomes "001250", then "0012.50" before parsing. A non-digit first
                // character gives -1 from GetNumericValue, so no point is inserted. A count above
                // 6 makes Insert throw ArgumentOutOfRangeException. Values of other lengths are
                // parsed as they are.
                if (qtyStringValue.Length == 7)
                {
                    Char decimalPositions = qtyStringValue[0];
                    qtyStringValue = qtyStringValue.Substring(1);
                    int iDecimalPositions = (int) Char.GetNumericValue(decimalPositions);
                    if (iDecimalPositions>0)
                    {
                        qtyStringValue = qtyStringValue.Insert(qtyStringValue.Length-iDecimalPositions,".");
                    }
                }

                return NumberParser.ParseToDouble(qtyStringValue);
            }

            // Zero when neither quantity identifier was recognised.
            return 0;
        }

        public override string GetSUIdentifier()
        {
            // "S" is checked before "93", so a label with both returns the "S" value.
            if (HasValue(OdetteSerialNumber))
            {
                return GetValue(OdetteSerialNumber);
            }
            
            if (HasValue(OdetteSU))
            {
                return GetValue(OdetteSU);
            }
            
            if (HasValue(OdetteSU))
            {
                return GetValue(OdetteSU);
            }
            return "";
        }

        public override string GetSUSSCC()
        {
            // Returns the same "S" value as GetSerial.
            if (HasValue(OdetteSerialNumber))
            {
                return GetValue(OdetteSerialNumber);
            }
            return "";
        }

        public override string GetBatch()
        {
            // "H" wins over "10".
            if (HasValue(OdetteBatchNumber))
            {
                return GetValue(OdetteBatchNumber);
            }
            
            if (HasValue("10"))
            {
                return GetValue("10");
            }
            return "";
        }

        public override string GetSerial()
        {
            if (HasValue(OdetteSerialNumber))
            {
                return GetValue(OdetteSerialNumber);
            }
            return "";
        }
        public override string GetCustomer()
        {
            if (HasValue(OdetteBP))
            {
                return GetValue(OdetteBP);
            }
            
            // Without "V", the whole unframed barcode text is returned as the customer.
            return RawData.ToString();
        }
        public override string GetDocNumber()
        {
            if (HasValue(OdetteDocNum))
            {
                return GetValue(OdetteDocNum);
            }
            // Raw text is used only when parsing recognised nothing at all; a label with other
            // keys but no "N" gives an empty string.
            if (RecognizedIdentificationKeys.Count==0)
            {
                return RawData.ToString();
            }
            return "";
        }
        
        public override string GetRevision()
        {
            return "";
        }
        
        public override string GetBinOrWhsCode()
        {
            // ParseString stores no entry under the empty key, so after parsing this returns
            // RawData.
            if (HasValue(OdetteBinOrWhs))
            {
                return GetValue(OdetteBinOrWhs);
            }
            else
            {
                return RawData.ToString();
            }
        }
        

        public override string GetFilterText()
        {
            return "";
        }
    }
}
