/*
 * Declares cost accounting lines, each with a distribution rule code, a dimension and four amounts
 * in LC and SC debit and credit pairs. Count, Add, Delete and SetCurrentLine(int) manage the
 * lines, since no property is indexed.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BudgetCostAccounting_Lines : IBaseSap, System.IDisposable
    {
        int Count { get; }
        UserFields UserFields { get; }
        string DistrRuleCode { get; set; }
        int Dimension { get; set; }
        double DistrRuleDebitLC { get; set; }
        double DistrRuleDebitSC { get; set; }
        double DistrRuleCreditLC { get; set; }
        double DistrRuleCreditSC { get; set; }

        new void Add();
        new void Delete();
        new void SetCurrentLine(int LineNum);
    }
}
