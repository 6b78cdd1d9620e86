/*
 * Declares a line cursor of dated distribution-rule assignments. Each line has a get-only
 * LineNumber, a ValidFrom–ValidTo range and five rule strings, and lines can be selected, added
 * and deleted.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;


    [SAP()]
	public interface ItemsDistributionRules: System.IDisposable, IBaseSap
	{
		int LineNumber {get;}
		DateTime ValidFrom
		{
			get;
			set;
		}
		DateTime ValidTo
		{
			get;
			set;
		}
		string DistributionRule
		{
			get;
			set;
		}
		string DistributionRule2
		{
			get;
			set;
		}
		string DistributionRule3
		{
			get;
			set;
		}
		string DistributionRule4
		{
			get;
			set;
		}
		string DistributionRule5
		{
			get;
			set;
		}
		int Count {get;}
		void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
	}
}
