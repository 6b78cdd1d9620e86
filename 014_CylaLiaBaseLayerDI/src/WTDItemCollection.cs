using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Collection of WTDItem entries; Add returns a new entry, and there is no remove.
    /// </summary>
    [SAP]
    public interface WTDItemCollection : IDisposable, IBaseSap
    {
        int Count { get; }
        WTDItem Item(object vtIndex);
        WTDItem Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
