using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Collection of WTDValueRange entries; Add returns a new entry, and there is no remove.
    /// </summary>
    [SAP]
    public interface WTDValueRangeCollection : IDisposable, IBaseSap
    {
        int Count { get; }
        WTDValueRange Item(object vtIndex);
        WTDValueRange Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
