/*
 * Names the quality control test's child collections with string keys, such as test results,
 * batches, serial numbers, defects and attachments, so other code can refer to them by name.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    internal class QualityControlTestConstants
    {
        /// <summary>
        /// As const fields, these values are copied into calling code when it compiles, so changing
        /// one needs its callers rebuilt.
        /// </summary>
        public const string TestResults = @"QctTsRMtx";
        public const string Batches = @"QctBnMtx";
        public const string SerialNumbers = @"QctSnMtx";
        public const string Defects = @"QctDefMtx";
        public const string Resources = @"QctRscMtx";
        public const string Items = @"QctItmMtx";
        public const string Attachments = @"QctAttMtx";
        public const string ItemProperties = @"QctIPrMtx";
        public const string MultipleTestResults = @"QctMTRMtx";
        public const string TestResultBusinessPartnerRelations = @"QctTsRBusPartMtx";
        public const string ItemPropertyBusinessPartnerRelations = @"QctIPrBusPartMtx";
    }
}
