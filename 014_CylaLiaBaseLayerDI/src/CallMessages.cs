/*
 * Indexed collection of CallMessage objects with Count, an enumerator, Item by an object index,
 * Add, and XML output only.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface CallMessages : System.IDisposable, IBaseSap
	{
		
		int Count
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		[Log(AttributeExclude=true)]
		System.Collections.IEnumerator GetEnumerator();
		
		CallMessage Item(object vtIndex);
		
		CallMessage Add();
		
		void ToXMLFile(string bstrFileName);
		
		string ToXMLString();
		
		string GetXMLSchema();
	}
}
