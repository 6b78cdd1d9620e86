/*
 * Describes a subproject document. It covers owner, name, dates, completion, parent and project
 * IDs, order, type, contribution, status and costs. Eight get-only child collections or records
 * use PMS_ types, and user fields are included. The document can be imported from and exported to
 * XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PM_SubprojectDocumentData : System.IDisposable, IBaseSap
    {
        int AbsEntry { get; set; }
        int Owner { get; set; }
        string SubprojectName { get; set; }
        System.DateTime StartDate { get; set; }
        double FinishedPercent { get; set; }
        /// <summary>
        /// ParentID and ProjectID are settable ints, whereas SubprojectDepth is read-only.
        /// </summary>
        int ParentID { get; set; }
        int ProjectID { get; set; }
        int Order { get; set; }
        int SubprojectType { get; set; }
        double SubprojectContribution { get; set; }
        SubprojectStatusTypeEnum SubprojectStatus { get; set; }
        System.DateTime SubprojectEndDate { get; set; }
        double ActualCost { get; set; }
        double PlannedCost { get; set; }
        int SubprojectDepth { get; }
        System.DateTime DueDate { get; set; }
        /// <summary>
        /// The children use PMS_ types rather than the PM_ types of the project document, though
        /// their members match one for one, so code written against one set does not accept the
        /// other.
        /// </summary>
        PMS_StagesCollection PMS_StagesCollection { get; }
        PMS_OpenIssuesCollection PMS_OpenIssuesCollection { get; }
        PMS_DocumentsCollection PMS_DocumentsCollection { get; }
        PMS_ActivitiesCollection PMS_ActivitiesCollection { get; }
        PMS_WorkOrdersCollection PMS_WorkOrdersCollection { get; }
        PMS_SummaryData PMS_SummaryData { get; }
        PMS_DocAttachements PMS_DocAttachements { get; }
        PMS_StageAttachements PMS_StageAttachements { get; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
