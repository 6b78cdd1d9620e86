/*
 * Declares the workflow task service contract. The enum picks which parameter object
 * GetDataInterface returns, as an untyped object the caller must cast before filling it and
 * passing it to Complete or GetApprovalTaskList.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;

	public enum WorkflowTaskServiceDataInterfaces 
	{
		wtsWorkflowTaskCompleteParams,
		wtsWorkflowApprovalTaskListParams
	}

	[SAP]
	public interface WorkflowTaskService: IDisposable, IBaseSap
	{
		#region property accessors
		#endregion
		object GetDataInterface(WorkflowTaskServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		object GetDataInterfaceFromXMLString(string bstrXMLString);
		void Complete(WorkflowTaskCompleteParams pIWorkflowTaskCompleteParams);
		WorkflowTaskCollection GetApprovalTaskList(WorkflowApprovalTaskListParams pIWorkflowApprovalTaskListParams);
	}
}
