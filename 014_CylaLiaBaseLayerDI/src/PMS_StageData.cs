/*
 * One stage line holding dates, task, description, cost and amount figures, completion, owner, up
 * to four dependencies on other stages, attachment entry, unique ID and user fields. The line can
 * be imported from and exported to XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PMS_StageData : System.IDisposable, IBaseSap
    {
        int LineId { get; }
        /// <summary>
        /// StageID has no setter while StageType, the dates and the amounts do, so the stage's own
        /// ID cannot be assigned through this interface.
        /// </summary>
        int StageID { get; }
        int StageType { get; set; }
        System.DateTime StartDate { get; set; }
        System.DateTime CloseDate { get; set; }
        int Task { get; set; }
        string Description { get; set; }
        double ExpectedCosts { get; set; }
        double InvoicedAmountSales { get; set; }
        double OpenAmountSales { get; set; }
        double InvoicedAmountPurchase { get; set; }
        double OpenAmountPurchase { get; set; }
        double PercentualCompletness { get; set; }
        BoYesNoEnum IsFinished { get; set; }
        int StageOwner { get; set; }
        /// <summary>
        /// Dependencies occupy four fixed slots, each split over three properties with the same
        /// number: DependsOnStageN, StageDependencyNType and DependsOnStageIDN. A fifth dependency
        /// has no slot.
        /// </summary>
        int DependsOnStage1 { get; set; }
        int DependsOnStage2 { get; set; }
        int DependsOnStage3 { get; set; }
        int DependsOnStage4 { get; set; }
        StageDepTypeEnum StageDependency1Type { get; set; }
        StageDepTypeEnum StageDependency2Type { get; set; }
        StageDepTypeEnum StageDependency3Type { get; set; }
        StageDepTypeEnum StageDependency4Type { get; set; }
        int DependsOnStageID1 { get; set; }
        int DependsOnStageID2 { get; set; }
        int DependsOnStageID3 { get; set; }
        int DependsOnStageID4 { get; set; }
        int AttachmentEntry { get; set; }
        string UniqueID { get; set; }
        System.DateTime FinishedDate { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
