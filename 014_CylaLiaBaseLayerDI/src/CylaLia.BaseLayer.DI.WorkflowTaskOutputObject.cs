namespace CylaLia.BaseLayer.DI
{
	using System;

	/// <summary>
	/// Read-only business object produced by a task, tied back to it by TaskID.
	/// </summary>
	[SAP]
	public interface WorkflowTaskOutputObject: IDisposable, IBaseSap
	{
		#region property accessors
						
		int TaskID
		{
			get;
		}
		
				
		/// <summary>
		/// Typed as string, unlike the numeric LineId on input objects and notes, so it cannot be
		/// compared with them directly.
		/// </summary>
		string LineId
		{
			get;
		}
		
				
		string Type
		{
			get;
		}
		
				
		string Key
		{
			get;
		}
		
				
		string SubType
		{
			get;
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
