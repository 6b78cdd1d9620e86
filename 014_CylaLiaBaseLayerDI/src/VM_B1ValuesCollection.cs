using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Add returns the new VM_B1ValuesData to fill in; the XML methods cover the whole collection.
    /// </summary>
    [SAP]
    public interface VM_B1ValuesCollection : IDisposable, IBaseSap
    {
        int Count { get; }
        VM_B1ValuesData Item(object vtIndex);
        VM_B1ValuesData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
