/*
 * Cursor-style set of tributary entries with Count, SetCurrentLine, Add and Delete. Because Delete
 * takes no argument, SetCurrentLine is the only member here that picks a line. BPLID and
 * TributaryID are get-only, and the remaining values are settable.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface BusinessPlaceTributaryInfos : System.IDisposable, IBaseSap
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
		
		int TributaryID
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		int TributaryType
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// TTStartDate and TTEndDate go with TributaryType, and TRCStartDate and TRCEndDate with
		/// TributaryRegimeCode. Nothing in the types requires a start to come before its end.
		/// </summary>
		System.DateTime TTStartDate
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		System.DateTime TTEndDate
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int TributaryRegimeCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		System.DateTime TRCStartDate
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		System.DateTime TRCEndDate
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		void Add();
		
		void SetCurrentLine(int LineNumber);
		
		void Delete();
	}
}
