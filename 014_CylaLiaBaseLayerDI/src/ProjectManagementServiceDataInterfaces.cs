/*
 * Fixed integer codes naming the project-management data objects, the kind of value a
 * GetDataInterface-style selector takes. Members 0 to 16 cover the project (PM) side. Members 17
 * to 31 repeat the PM names 1 to 15 for the subproject (PMS) side.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum ProjectManagementServiceDataInterfaces : int
    {
        pmsPM_ProjectDocumentData = 0,
        pmsPM_StagesCollection = 1,
        pmsPM_StageData = 2,
        pmsPM_OpenIssuesCollection = 3,
        pmsPM_OpenIssueData = 4,
        pmsPM_DocumentsCollection = 5,
        pmsPM_DocumentData = 6,
        pmsPM_ActivitiesCollection = 7,
        pmsPM_ActivityData = 8,
        pmsPM_WorkOrdersCollection = 9,
        pmsPM_WorkOrderData = 10,
        pmsPM_SummaryData = 11,
        pmsPM_DocAttachements = 12,
        pmsPM_DocAttachement = 13,
        pmsPM_StageAttachements = 14,
        pmsPM_StageAttachement = 15,
        pmsPM_SubprojectDocumentData = 16,
        /// <summary>
        /// Each PMS code sits exactly 16 above its PM twin: pmsPM_StageData is 2 and
        /// pmsPMS_StageData is 18. Renumbering either side breaks that pairing.
        /// </summary>
        pmsPMS_StagesCollection = 17,
        pmsPMS_StageData = 18,
        pmsPMS_OpenIssuesCollection = 19,
        pmsPMS_OpenIssueData = 20,
        pmsPMS_DocumentsCollection = 21,
        pmsPMS_DocumentData = 22,
        pmsPMS_ActivitiesCollection = 23,
        pmsPMS_ActivityData = 24,
        pmsPMS_WorkOrdersCollection = 25,
        pmsPMS_WorkOrderData = 26,
        pmsPMS_SummaryData = 27,
        pmsPMS_DocAttachements = 28,
        pmsPMS_DocAttachement = 29,
        pmsPMS_StageAttachements = 30,
        pmsPMS_StageAttachement = 31,
        /// <summary>
        /// The Params entries follow the PMS block at 32 to 35 and have no PMS counterpart.
        /// </summary>
        pmsPM_ProjectDocumentParams = 32,
        pmsPM_SubprojectDocumentsCollection = 33,
        pmsPM_SubprojectDocumentParams = 34,
        pmsPM_SubprojectParams = 35,
    }
}
