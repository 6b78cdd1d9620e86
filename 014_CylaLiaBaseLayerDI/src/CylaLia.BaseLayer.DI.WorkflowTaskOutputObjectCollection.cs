namespace CylaLia.BaseLayer.DI
{
	using System;
	using System.Collections;

	/// <summary>
	/// Output objects of one task; this collection can export XML but not load it.
	/// </summary>
	[SAP]
	public interface WorkflowTaskOutputObjectCollection: IDisposable, IBaseSap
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
		WorkflowTaskOutputObject Item(object vtIndex);
		WorkflowTaskOutputObject Add();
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
