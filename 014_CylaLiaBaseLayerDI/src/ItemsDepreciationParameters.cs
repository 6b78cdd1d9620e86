/*
 * Declares a line cursor of depreciation parameters per fiscal year and area. It has settable
 * inputs and get-only end date, remaining life and units, and lines can be added but not deleted.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;


    [SAP()]
	public interface ItemsDepreciationParameters: System.IDisposable, IBaseSap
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
		DateTime DepreciationStartDate
		{
			get;
			set;
		}
		DateTime DepreciationEndDate {get;}
		int UsefulLife
		{
			get;
			set;
		}
		double RemainingLife {get;}
		string DepreciationType
		{
			get;
			set;
		}
		int Count {get;}
		int TotalUnitsInUsefulLife
		{
			get;
			set;
		}
		int RemainingUnits {get;}
		int StandardUnits {get;}
		void SetCurrentLine(int LineNum);
        void Add();
	}
}
