/*
 * Declares a budget scenario with a name, an initial ratio percentage, a fiscal year start and a
 * BasicBudget number. It also has a RoundingMethod from BoRoundingMethod, a project, five
 * distribution rule strings and a read-only Numerator.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BudgetScenarios : IBaseSap, System.IDisposable
    {
        string Name { get; set; }
        double InitialRatioPercentage { get; set; }
        System.DateTime StartofFiscalYear { get; set; }
        int BasicBudget { get; set; }
        int Numerator { get; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        BoRoundingMethod RoundingMethod { get; set; }
        string Project { get; set; }
        /// <summary>
        /// DistributionRule has no number, while the next four run from 2 to 5, which gives five
        /// rule slots in all.
        /// </summary>
        string DistributionRule { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }

        new int Add();
        new int Update();
        new int Remove();
        new bool GetByKey(int lAbsID);
        new void SaveXML(ref string FileName);
        new int Cancel();
        new string GetAsXML();
        new void SaveToFile(string FileName);
    }
}
