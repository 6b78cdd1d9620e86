/*
 * Declares a budget distribution with twelve writable monthly doubles, a BudgetAmount, a
 * Description and a read-only DivisionCode.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BudgetDistribution : IBaseSap, System.IDisposable
    {
        /// <summary>
        /// The months are declared starting from September rather than in calendar order.
        /// </summary>
        double September { get; set; }
        double August { get; set; }
        double July { get; set; }
        double June { get; set; }
        double May { get; set; }
        double April { get; set; }
        double March { get; set; }
        double February { get; set; }
        double December { get; set; }
        double November { get; set; }
        double October { get; set; }
        double January { get; set; }
        double BudgetAmount { get; set; }
        string Description { get; set; }
        int DivisionCode { get; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }

        /// <summary>
        /// Add, Update and Remove return int, and so does Cancel. GetByKey takes an int code and
        /// returns bool, and SaveXML takes its file name by ref.
        /// </summary>
        new int Add();
        new int Update();
        new int Remove();
        new bool GetByKey(int lBgdCode);
        new void SaveXML(ref string FileName);
        new int Cancel();
        new string GetAsXML();
        new void SaveToFile(string FileName);
    }
}
