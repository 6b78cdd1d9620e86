/*
 * Indexed collection of CallArgument objects with Count, an enumerator, Item and Add, which
 * returns the new element. It writes XML but can't read it back.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface CallArguments : System.IDisposable, IBaseSap
	{
		
		int Count
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		[Log(AttributeExclude=true)]
		System.Collections.IEnumerator GetEnumerator();
		
		/// <summary>
		/// The index is typed object, so the compiler accepts any argument and can't catch a wrong
		/// index type.
		/// </summary>
		CallArgument Item(object vtIndex);
		
		CallArgument Add();
		
		void ToXMLFile(string bstrFileName);
		
		string ToXMLString();
		
		string GetXMLSchema();
	}
}
