namespace CylaLia.BaseLayer.DI
{
	using System;

	/// <summary>
	/// Settable input for WorkflowTaskService.Complete; obtain one through GetDataInterface with
	/// wtsWorkflowTaskCompleteParams.
	/// </summary>
	[SAP]
	public interface WorkflowTaskCompleteParams: IDisposable, IBaseSap
	{
		#region property accessors
						
		/// <summary>
		/// Identifies which task Complete acts on.
		/// </summary>
		int TaskID
		{
			get;
			set;
		}
		
				
		string Note
		{
			get;
			set;
		}
		
				
		/// <summary>
		/// Passed as a plain string; its format is not checked by this interface.
		/// </summary>
		string TriggerParams
		{
			get;
			set;
		}
		#endregion
		void ToXMLFile(string bstrFileName);
		//
		//	Allows to export the content of the instance to an XML string
		//
		string ToXMLString();
		//
		//	XML Schema of this instance
		//
		string GetXMLSchema();
		//
		//	Initializes instance content in accordance with the information from the XML file
		//
		void FromXMLFile(string bstrFileName);
		//
		//	Initializes instance content in accordance with the information from the XML string
		//
		void FromXMLString(string bstrXML);
	}
}
