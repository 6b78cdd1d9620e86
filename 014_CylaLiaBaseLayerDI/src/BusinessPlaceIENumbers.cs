/*
 * Cursor-style set of IE numbers: Count, SetCurrentLine, Add and an argument-free Delete.
 * SetCurrentLine is the only selector, BPLID is get-only, and State and IENumber are settable.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface BusinessPlaceIENumbers : System.IDisposable, IBaseSap
	{
		
		int Count
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		int BPLID
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string State
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string IENumber
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		void Add();
		
		void SetCurrentLine(int LineNum);
		
		void Delete();
	}
}
