namespace CylaLia.BaseLayer.DI
{
	using System;
	using System.Collections;

	/// <summary>
	/// Tasks returned by GetApprovalTaskList; Add appends a new empty task and returns it.
	/// </summary>
	[SAP]
	public interface WorkflowTaskCollection: IDisposable, IBaseSap
	{
		#region property accessors
		
				
		int Count
		{
			get;
		}
		#endregion
		IEnumerator GetEnumerator();
		/// <summary>
		/// The index is taken as object, so the accepted key kinds are decided by the
		/// implementation.
		/// </summary>
		WorkflowTask Item(object vtIndex);
		WorkflowTask Add();
		void ToXMLFile(string bstrFileName);
		//
		//	Allows to export the content of the instance to an XML string
		//
		string ToXMLString();
		//
		//	XML Schema of this instance
		//
		string GetXMLSchema();
	}
}
