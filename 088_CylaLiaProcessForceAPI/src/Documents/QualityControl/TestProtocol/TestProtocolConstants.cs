/*
 * Holds the fixed string keys for the test protocol document as compile-time constants, one for
 * each related collection.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
    internal class TestProtocolConstants
    {
        public const string Properties = "tprPrpMtx";
        public const string Resources = "tprRscMtx";
        public const string Items = "tprItmMtx";
        public const string Attachments = "tprAttMtx";
        public const string ItemProperties = "tprIPrMtx";
        public const string PropertiesBusinessPartnerRelations = "tprPrpBusPartMtx";
        public const string ItemPropertiesBusinessPartnerRelations = "tprIPrBusPartMtx";

        /// <summary>
        /// Unlike the keys around it, this value does not follow their shared prefix pattern, so it
        /// cannot be worked out from the other keys.
        /// </summary>
        public const string FrequencyRules = "CT_PF_TCL9";
        public const string QualityPlans = "tprQPlnMtx";
    }
}
