/*
 * Declares a line cursor of depreciation controls per fiscal year, area and SubPeriod, with a
 * status flag, factor and actual units. It offers Add but no Delete.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;


    [SAP()]
	public interface ItemsPeriodControls: System.IDisposable, IBaseSap
	{
		string FiscalYear
		{
			get;
			set;
		}
		string DepreciationArea
		{
			get;
			set;
		}
		int SubPeriod
		{
			get;
			set;
		}
		BoYesNoEnum DepreciationStatus
		{
			get;
			set;
		}
		double Factor
		{
			get;
			set;
		}
		int Count {get;}
		int ActualUnits
		{
			get;
			set;
		}
		void SetCurrentLine(int LineNum);
        void Add();
	}
}
