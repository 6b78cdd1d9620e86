namespace CylaLia.BaseLayer.DI
{
	using System;

	/// <summary>
	/// Read-only view of one workflow task; every property has only a getter, so task content
	/// changes only through FromXMLFile or FromXMLString.
	/// </summary>
	[SAP]
	public interface WorkflowTask: IDisposable, IBaseSap
	{
		#region property accessors
						
		int InstanceID
		{
			get;
		}
		
				
		int TaskID
		{
			get;
		}
		
				
		string TemplateID
		{
			get;
		}
		
				
		string TemplateName
		{
			get;
		}
		
				
		string Description
		{
			get;
		}
		
				
		string Operation
		{
			get;
		}
		
				
		string Type
		{
			get;
		}
		
				
		string Owner
		{
			get;
		}
		
				
		int Priority
		{
			get;
		}
		
				
		string Status
		{
			get;
		}
		
				
		string Name
		{
			get;
		}
		
				
		/// <summary>
		/// Child collections of the task, each exposing Count, Item, Add and XML export.
		/// </summary>
		WorkflowTaskInputObjectCollection WorkflowTaskInputObjectCollection
		{
			get;
		}
		
				
		WorkflowTaskNoteCollection WorkflowTaskNoteCollection
		{
			get;
		}
		
				
		WorkflowTaskOutputObjectCollection WorkflowTaskOutputObjectCollection
		{
			get;
		}
		#endregion
		/// <summary>
		/// Writes the same content that ToXMLString returns to the named file.
		/// </summary>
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
