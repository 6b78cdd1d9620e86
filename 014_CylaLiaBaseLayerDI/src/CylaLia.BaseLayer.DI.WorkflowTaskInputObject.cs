namespace CylaLia.BaseLayer.DI
{
	using System;

	/// <summary>
	/// Read-only business object attached to a task as input, tied back to it by TaskID.
	/// </summary>
	[SAP]
	public interface WorkflowTaskInputObject: IDisposable, IBaseSap
	{
		#region property accessors
						
		int TaskID
		{
			get;
		}
		
				
		/// <summary>
		/// Numeric here, whereas WorkflowTaskOutputObject.LineId is a string.
		/// </summary>
		int LineId
		{
			get;
		}
		
				
		string Type
		{
			get;
		}
		
				
		/// <summary>
		/// Key and Type are both strings, so callers compare them as text.
		/// </summary>
		string Key
		{
			get;
		}
		
				
		string SubType
		{
			get;
		}
		
				
		string Detail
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
