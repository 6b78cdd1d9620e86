using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Add returns a new WTDBP to fill in; there is no remove.
    /// </summary>
    [SAP]
    public interface WTDBPCollection : IDisposable, IBaseSap
    {
        int Count { get; }
        WTDBP Item(object vtIndex);
        WTDBP Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
