/*
 * Implements the decoder for DecoderType.Custom. Only the customer, document number and
 * bin-or-warehouse getters return data, each the whole RawData converted with ToString. Every
 * other getter returns an empty string or 0.
 */
namespace CylaLia.Barcode.Decoder.Custom
{
    public class CustomDecoder : BarcodeDecoder
    {
        public CustomDecoder(int prefix, int sufix, int groupSeparator)
            : base(prefix, sufix, groupSeparator)
        {
            Decoder = DecoderType.Custom;
        }

        public override double GetQuantity(SupportedApplicationIdentifier ai) { return 0; }

        public override string GetItemCodeIdentifier() { return ""; }

        public override double GetQuantity() { return 0; }

        public override string GetSUIdentifier() { return ""; }

        public override string GetSUSSCC() { return ""; }

        public override string GetBatch() { return ""; }

        public override string GetSerial() { return ""; }

        /// <summary>
        /// The customer, document number and bin-or-warehouse getters all return the same text, so
        /// a single scan fills all three fields.
        /// </summary>
        public override string GetCustomer()
        {
            return RawData.ToString();
        }

        public override string GetDocNumber()
        {
            return RawData.ToString();
        }

        public override string GetRevision()
        {
            return "";
        }

        public override string GetBinOrWhsCode()
        {
            return RawData.ToString();
        }

        public override string GetFilterText()
        {
            return "";
        }
    }
}
