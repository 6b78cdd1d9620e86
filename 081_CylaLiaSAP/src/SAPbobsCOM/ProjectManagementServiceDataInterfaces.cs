/*
 * Lists the kinds of data objects for the project management service as plain integers. Each
 * member takes its declaration position as its value, starting at 0, so inserting or reordering a
 * member would shift every later value. The Guid and TypeIdentifier attributes give the enum a
 * fixed COM identity, so it counts as the same type as the library's enum.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("9D33F9E2-8B65-4418-A2D8-D8B3716BB45A")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ProjectManagementServiceDataInterfaces")]
	public enum ProjectManagementServiceDataInterfaces
	{
		pmsPM_ProjectDocumentData,
		pmsPM_StagesCollection,
		pmsPM_StageData,
		pmsPM_OpenIssuesCollection,
		pmsPM_OpenIssueData,
		pmsPM_DocumentsCollection,
		pmsPM_DocumentData,
		pmsPM_ActivitiesCollection,
		pmsPM_ActivityData,
		pmsPM_WorkOrdersCollection,
		pmsPM_WorkOrderData,
		pmsPM_SummaryData,
		pmsPM_DocAttachements,
		pmsPM_DocAttachement,
		pmsPM_StageAttachements,
		pmsPM_StageAttachement,
		pmsPM_SubprojectDocumentData,
		/// <summary>
		/// The pmsPMS_ block repeats the earlier names under a second prefix and continues the
		/// count. For example, pmsPMS_StagesCollection is 17 while pmsPM_StagesCollection is 1.
		/// </summary>
		pmsPMS_StagesCollection,
		pmsPMS_StageData,
		pmsPMS_OpenIssuesCollection,
		pmsPMS_OpenIssueData,
		pmsPMS_DocumentsCollection,
		pmsPMS_DocumentData,
		pmsPMS_ActivitiesCollection,
		pmsPMS_ActivityData,
		pmsPMS_WorkOrdersCollection,
		pmsPMS_WorkOrderData,
		pmsPMS_SummaryData,
		pmsPMS_DocAttachements,
		pmsPMS_DocAttachement,
		pmsPMS_StageAttachements,
		pmsPMS_StageAttachement,
		/// <summary>
		/// These trailing members continue from 32, so pmsPM_SubprojectParams ends the list at 35.
		/// </summary>
		pmsPM_ProjectDocumentParams,
		pmsPM_SubprojectDocumentsCollection,
		pmsPM_SubprojectDocumentParams,
		pmsPM_SubprojectParams,
	}
}
