using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Collection of WTDCodeParams keys; Add returns a new entry to fill in.
    /// </summary>
    [SAP]
    public interface WTDCodeParamsCollection : IDisposable, IBaseSap
    {
        int Count { get; }
        WTDCodeParams Item(object vtIndex);
        WTDCodeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
