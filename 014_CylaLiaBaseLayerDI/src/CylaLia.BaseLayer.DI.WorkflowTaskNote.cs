namespace CylaLia.BaseLayer.DI
{
	using System;

	/// <summary>
	/// Read-only note on a task, with its author and date.
	/// </summary>
	[SAP]
	public interface WorkflowTaskNote: IDisposable, IBaseSap
	{
		#region property accessors
						
		int TaskID
		{
			get;
		}
		
				
		int LineId
		{
			get;
		}
		
				
		string Note
		{
			get;
		}
		
				
		string Creator
		{
			get;
		}
		
				
		/// <summary>
		/// DateTime carries no time zone rule here, so callers must not assume local or universal
		/// time.
		/// </summary>
		DateTime NoteDate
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
