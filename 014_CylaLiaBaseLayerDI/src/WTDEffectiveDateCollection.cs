using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Collection of WTDEffectiveDate lines; Add returns the new line, and there is no remove.
    /// </summary>
    [SAP]
    public interface WTDEffectiveDateCollection : IDisposable, IBaseSap
    {
        int Count { get; }
        WTDEffectiveDate Item(object vtIndex);
        WTDEffectiveDate Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
