/*
 * Wraps one SAPbobsCOM.Budget_Lines COM object so callers see it through the
 * CylaLia.BaseLayer.DI.Budget_Lines interface. Most properties forward straight to the COM object,
 * and only a few also accept writes. The UserFields wrapper is built on first access and
 * registered in the inherited disposables list. SetCurrentLine and Add call the COM method first
 * and then pass the wrapped object and the method name to the base Execute. DisposeImp releases
 * the COM object, and the Get/Set pair lets the base class read or swap the wrapped instance.
 */
using System;

namespace CylaLia.SAP
{
		[CylaLia.SAP.Wrapper.Wraps( WrapperType = typeof(SAPbobsCOM.Budget_Lines) )]
	internal class Budget_LinesSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Budget_Lines, IDisposable, CylaLia.BaseLayer.IBaseSap
	{
		/// <summary>
		/// The wrapped COM object; every property reads it at call time, so replacing it through
		/// SetOriginalSapObject redirects all later reads and writes.
		/// </summary>
		private SAPbobsCOM.Budget_Lines budget_lines;
		/// <summary>
		/// Only stored and returned through Token; nothing in this class reads it.
		/// </summary>
		private string token;
		/// <summary>
		/// Cached wrapper for UserFields; stays null until the property is first read.
		/// </summary>
		private CylaLia.BaseLayer.DI.UserFields userfields;

#pragma warning restore
		/// <summary>
		/// Gets original object SAPbobsCOM.Budget_Lines
		/// </summary>
		public SAPbobsCOM.Budget_Lines OriginalSapObject
		{
			get { return budget_lines; }
			private set { budget_lines = value; }
		}

		public Budget_LinesSap(SAPbobsCOM.Budget_Lines __budget_lines)
		{
			budget_lines = __budget_lines;
		}

		public string Token
		{
			get { return token; }
			set { token = value; }
		}


		public double PrecentOfAnnualBudgetAmount
		{
			get { return budget_lines.PrecentOfAnnualBudgetAmount; }
		}

		public string RowDetails
		{
			get { return budget_lines.RowDetails; }
			set { budget_lines.RowDetails = value; }
		}

		public int RowNumber
		{
			get { return budget_lines.RowNumber; }
		}

		public double FutExpenSysDebit
		{
			get { return budget_lines.FutExpenSysDebit; }
		}

		public double FutExpenDebit
		{
			get { return budget_lines.FutExpenDebit; }
		}

		public double FutExpenSysCredit
		{
			get { return budget_lines.FutExpenSysCredit; }
		}

		public double FutExpenCredit
		{
			get { return budget_lines.FutExpenCredit; }
		}

		public double FutIncomesSysCredit
		{
			get { return budget_lines.FutIncomesSysCredit; }
		}

		public double FutIncomesSysDebit
		{
			get { return budget_lines.FutIncomesSysDebit; }
		}

		public double FutIncomesCredit
		{
			get { return budget_lines.FutIncomesCredit; }
		}

		public double BudgetSysTotDebit
		{
			get { return budget_lines.BudgetSysTotDebit; }
			set { budget_lines.BudgetSysTotDebit = value; }
		}

		public double BalSysTotDebit
		{
			get { return budget_lines.BalSysTotDebit; }
		}

		public double BalTotDebit
		{
			get { return budget_lines.BalTotDebit; }
		}

		public double BudgetTotCredit
		{
			get { return budget_lines.BudgetTotCredit; }
			set { budget_lines.BudgetTotCredit = value; }
		}

		public double BudgetSysTotCredit
		{
			get { return budget_lines.BudgetSysTotCredit; }
			set { budget_lines.BudgetSysTotCredit = value; }
		}

		public double BudgetTotDebit
		{
			get { return budget_lines.BudgetTotDebit; }
			set { budget_lines.BudgetTotDebit = value; }
		}

		public double BalSysTotCredit
		{
			get { return budget_lines.BalSysTotCredit; }
		}

		public double BalTotCredit
		{
			get { return budget_lines.BalTotCredit; }
		}

		public int BudgetKey
		{
			get { return budget_lines.BudgetKey; }
		}

		public string AccountCode
		{
			get { return budget_lines.AccountCode; }
		}

		public CylaLia.BaseLayer.DI.UserFields UserFields
		{
			get
			{ 
				if (userfields == null)
				{
					userfields =  CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(budget_lines.UserFields, this);
					// The lambda reads budget_lines when it is invoked, not now, so it yields the
					// UserFields of whichever object is wrapped at that moment.
					disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor(){BaseObject = userfields, GetOriginSAPValueMethod = () => { return budget_lines.UserFields; }, NameProperty = "UserFields" });
				}
				return userfields;
			}
		}

		public int Count
		{
			get { return budget_lines.Count; }
		}

		public double FutureIncomeDeb
		{
			get { return budget_lines.FutureIncomeDeb; }
		}

		public void SetCurrentLine( int LineNum)
		{
			budget_lines.SetCurrentLine(LineNum);
			// Execute is reached only after the COM call returns, and it receives the name of the
			// method just run.
			Execute(OriginalSapObject, "SetCurrentLine");
		}

		public void Add()
		{
			budget_lines.Add();
			Execute(OriginalSapObject, "Add");
		}

		public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			// With the field nulled, any property read after disposal throws
			// NullReferenceException instead of touching the released COM object.
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return budget_lines;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The cast throws InvalidCastException when newObject is not a Budget_Lines.
			budget_lines = (SAPbobsCOM.Budget_Lines)(newObject);
		}
	}
}
