namespace CylaLia.BaseLayer.DI
{
	using System;
	using System.Collections;

	/// <summary>
	/// Notes of one task; unlike a single note, this collection can export XML but not load it.
	/// </summary>
	[SAP]
	public interface WorkflowTaskNoteCollection: IDisposable, IBaseSap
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
		WorkflowTaskNote Item(object vtIndex);
		WorkflowTaskNote Add();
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
