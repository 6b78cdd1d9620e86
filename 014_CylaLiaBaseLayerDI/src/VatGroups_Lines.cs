using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface VatGroups_Lines : IDisposable, IBaseSap
    {
        UserFields UserFields { get; }
        int Count { get; }
        /// <summary>
        /// Effectivefrom, Rate and EqualizationTax apply to the line chosen with SetCurrentLine.
        /// </summary>
        DateTime Effectivefrom { get; set; }
        double Rate { get; set; }
        double EqualizationTax { get; set; }
        int DatevCode { get; set; }
        void SetCurrentLine(Int32 LineNum);
        void Add();
    }
}
