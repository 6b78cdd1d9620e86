/*
 * Exposes configuration values through one interface: date and time format strings, default batch
 * and QC batch status codes, formula strings, feature switches, document series numbers, warning
 * and inspection day counts, and license server settings. Members without a setter can only be
 * read through this interface, while the rest can also be assigned by callers. The two
 * parameterless methods at the end return nothing, so they give the caller no outcome to check.
 */
namespace CylaLia.ProcessForce.API.Configuration
{
    public interface IConfiguration
    {
        string DateFormat { get; }
        string TimeFormat { get; }
        string DateTimeFomrat { get; }
        string SAPDfltBatchStatus { get; }
        string SAPDfltQCBatchStatus { get; }
        string PFDfltBatchStatus { get; }
        string PFDfltQCBatchStatus { get; }
        string EpiryEvaluationType { get; }
        string EpiryEvaluationTemplate { get; }
        /// <summary>
        /// Typed as string, unlike the bool switches further down, so code that reads it must
        /// interpret the text itself.
        /// </summary>
        string EnableCreateBatchesOnMOR { get; set; }
        string StatusToCreateBatchesOnMOR { get; set; }
        string RevisionCode { get; }
        string RevisionName { get; }
        bool IsSapProductionMenuEnabled { get; set; }
        string BatchTemplateCode { get; set; }
        string SerialNoTemplateCode { get; set; }
        string BatchQueue { get; set; }
        string AABPOMth { get; set; }
        string OMSOAMth { get; set; }
        string ItemsFormula { get; set; }
        string CoproductsFormula { get; set; }
        string ScrapFormula { get; set; }
        string PhantomsFormula { get; set; }
        string Dflt_YieldFormula { get; set; }
        bool IsProductTreesSynchronizationEnabled { get; set; }
        bool AutoReceiptEnabled { get; set; }
        bool AutoIssueEnabled { get; set; }
        bool IsProductionOrdersSynchronizationEnabled { get; set; }
        string Dflt_CoproductYieldFormula { get; set; }
        string Dflt_ScrapYieldFormula { get; set; }
        string Dflt_ItemYieldFormula { get; set; }
        bool IsLocationsSupportForDocumentsEnabled { get; set; }
        bool IsBatchSerialNoSupportForLocationsEnabled { get; set; }
        int MrpCoproductProductionOrderSeries { get; set; }
        string MrpCoproductProductionOrderComponent { get; set; }
        int MrpManufacturingOrderSeries { get; set; }
        int MrpProductionOrderSeries { get; set; }
        int InspectionDays { get; set; }
        int ExpiryWarning { get; set; }
        int ConsumeWarning { get; set; }
        bool IsExpiry { get; set; }
        bool IsConsume { get; set; }
        string ShelfTime { get; set; }
        /// <summary>
        /// The only member typed with an enum from the Enumerators namespace.
        /// </summary>
        CylaLia.ProcessForce.API.Enumerators.ReceiptEvaluationType ReceiptEvaluationType { get; set; }
        bool UseTcTotalPrice { get; set; }
        bool PostResourcesConfirmation { get; set; }
        int QcResourceGroupCode { get; set; }
        int QcItemGroupCode { get; set; }
        int CostAccountingDimensionId { get; set; }
        /// <summary>
        /// Both the address and the port are strings, so the type does not make the port a number.
        /// </summary>
        string LicenseServerAddress { get; set; }
        string LicenseServerPort { get; set; }
        void UpdateConfiguration();
        void Refresh();

    }
}
