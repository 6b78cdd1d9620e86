using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Collection of WTDFreight entries; Add returns a new entry, and there is no remove.
    /// </summary>
    [SAP]
    public interface WTDFreightCollection : IDisposable, IBaseSap
    {
        int Count { get; }
        WTDFreight Item(object vtIndex);
        WTDFreight Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
