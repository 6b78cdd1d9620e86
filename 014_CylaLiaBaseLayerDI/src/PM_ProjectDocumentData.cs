/*
 * Describes a whole project document. Its header fields cover owner, name, dates, status, business
 * partner, territory, risk level, reason and attachment entry. Eight child collections or records
 * hang off get-only properties, alongside user fields. The document can be imported from and
 * exported to XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PM_ProjectDocumentData : System.IDisposable, IBaseSap
    {
        int AbsEntry { get; set; }
        int Owner { get; set; }
        string ProjectName { get; set; }
        System.DateTime StartDate { get; set; }
        double FinishedPercent { get; set; }
        /// <summary>
        /// DocNum and Series have no setters, so they can only be read, unlike AbsEntry, which is
        /// settable.
        /// </summary>
        int DocNum { get; }
        int Series { get; }
        ProjectTypeEnum ProjectType { get; set; }
        string BusinessPartner { get; set; }
        string BusinessPartnerName { get; set; }
        int ContactPerson { get; set; }
        int Territory { get; set; }
        int SalesEmployee { get; set; }
        BoYesNoEnum AllowSubprojects { get; set; }
        ProjectStatusTypeEnum ProjectStatus { get; set; }
        System.DateTime DueDate { get; set; }
        System.DateTime ClosingDate { get; set; }
        string FinancialProject { get; set; }
        RiskLevelTypeEnum RiskLevel { get; set; }
        int Industry { get; set; }
        string Reason { get; set; }
        int AttachmentEntry { get; set; }
        /// <summary>
        /// None of the child properties has a setter, so lines are added by calling Add on the
        /// returned collection rather than by assigning a new collection.
        /// </summary>
        PM_StagesCollection PM_StagesCollection { get; }
        PM_OpenIssuesCollection PM_OpenIssuesCollection { get; }
        PM_DocumentsCollection PM_DocumentsCollection { get; }
        PM_ActivitiesCollection PM_ActivitiesCollection { get; }
        PM_WorkOrdersCollection PM_WorkOrdersCollection { get; }
        /// <summary>
        /// PM_SummaryData is a single record, not a collection, so it has no Add or Count.
        /// </summary>
        PM_SummaryData PM_SummaryData { get; }
        PM_DocAttachements PM_DocAttachements { get; }
        PM_StageAttachements PM_StageAttachements { get; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
