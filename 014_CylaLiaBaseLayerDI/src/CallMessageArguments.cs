/*
 * Indexed collection of CallMessageArgument objects. Add returns the new element and Item takes an
 * object-typed index, and the collection writes XML but doesn't read it.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface CallMessageArguments : System.IDisposable, IBaseSap
	{
		
		int Count
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		[Log(AttributeExclude=true)]
		System.Collections.IEnumerator GetEnumerator();
		
		CallMessageArgument Item(object vtIndex);
		
		CallMessageArgument Add();
		
		void ToXMLFile(string bstrFileName);
		
		string ToXMLString();
		
		string GetXMLSchema();
	}
}
