/*
 * Describes a budget's lines as a cursor-style set: Count reports how many lines there are,
 * SetCurrentLine chooses one, and Add appends a line and returns nothing. No per-line property
 * takes an index, so SetCurrentLine is the only member here that chooses which line they describe,
 * and a line must be selected before its values are read or written.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface Budget_Lines : System.IDisposable, IBaseSap
	{
		
		/// <summary>
		/// Of the amount properties, only the four Budget...Tot... totals have setters. The
		/// percentage, balance and future figures are get-only, so code that assigns them won't
		/// compile against this contract.
		/// </summary>
		double PrecentOfAnnualBudgetAmount
		{
			// AttributeExclude=true takes this accessor out of PostSharp's Log aspect, so reading
			// the property writes no log entry. Every accessor in this interface has the same
			// exclusion.
			[Log(AttributeExclude=true)]
			get;
		}
		
		/// <summary>
		/// RowDetails is the only text value callers can set here; AccountCode, RowNumber and
		/// BudgetKey are get-only.
		/// </summary>
		string RowDetails
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int RowNumber
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		double FutExpenSysDebit
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		double FutExpenDebit
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		double FutExpenSysCredit
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		double FutExpenCredit
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		double FutIncomesSysCredit
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		double FutIncomesSysDebit
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		double FutIncomesCredit
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		double BudgetSysTotDebit
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		double BalSysTotDebit
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		double BalTotDebit
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		double BudgetTotCredit
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		double BudgetSysTotCredit
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		double BudgetTotDebit
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		double BalSysTotCredit
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		double BalTotCredit
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		int BudgetKey
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string AccountCode
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		UserFields UserFields
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		int Count
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		double FutureIncomeDeb
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		void SetCurrentLine(int LineNum);
		
		void Add();
	}
}
