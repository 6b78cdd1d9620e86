namespace CylaLia.BaseLayer.DI
{
	using System;
	using System.Collections;

	/// <summary>
	/// Input objects of one task; unlike a single input object, this collection can export XML but
	/// not load it.
	/// </summary>
	[SAP]
	public interface WorkflowTaskInputObjectCollection: IDisposable, IBaseSap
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
		WorkflowTaskInputObject Item(object vtIndex);
		WorkflowTaskInputObject Add();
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
