/*
 * Declares a budget record. AccountCode, ParentAccountKey, DivisionCode and the annual debit and
 * credit totals, held in Sys and Loc pairs, are writable. Balances and future figures are
 * read-only. Lines and CostAccountingLines are read-only child collections. Add, Update and Remove
 * return int, and GetByKey returns bool.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface Budget : IBaseSap, System.IDisposable
    {
        double FutureAnnualExpensesCreditSys { get; }
        double FutureAnnualExpensesCreditLoc { get; }
        double FutureAnnualExpensesDebitSys { get; }
        double FutureAnnualExpensesDebitLoc { get; }
        double FutureAnnualRevenuesCredit { get; }
        double FutureAnnualRevenuesDebit { get; }
        double FutureRevenuesDebitSys { get; }
        double FutureRevenuesDebitLoc { get; }
        double ParentAccPercent { get; set; }
        System.DateTime StartofFiscalYear { get; }
        string ParentAccountKey { get; set; }
        double TotalAnnualBudgetDebitSys { get; set; }
        double BudgetBalanceDebitSys { get; }
        double BudgetBalanceDebitLoc { get; }
        double TotalAnnualBudgetDebitLoc { get; set; }
        double TotalAnnualBudgetCreditSys { get; set; }
        double TotalAnnualBudgetCreditLoc { get; set; }
        double BudgetBalanceCreditSys { get; }
        double BudgetBalanceCreditLoc { get; }
        int DivisionCode { get; set; }
        string AccountCode { get; set; }
        int Numerator { get; }
        Budget_Lines Lines { get; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int BudgetScenario { get; set; }
        BudgetCostAccounting_Lines CostAccountingLines { get; }

        new int Add();
        new int Remove();
        new bool GetByKey(int Key);
        /// <summary>
        /// The ref parameter lets an implementation reassign the caller's FileName variable, so the
        /// caller must pass a variable, not a literal.
        /// </summary>
        new void SaveXML(ref string FileName);
        new int Update();
        new string GetAsXML();
        new void SaveToFile(string FileName);
    }
}
