using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Collection of third-party values; Add returns the new entry rather than taking one.
    /// </summary>
    [SAP]
    public interface VM_ThirdPartyValuesCollection : IDisposable, IBaseSap
    {
        int Count { get; }
        VM_ThirdPartyValuesData Item(object vtIndex);
        VM_ThirdPartyValuesData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
