using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// List of WarehouseSublevelCodeParams keys, the type the service's GetList returns.
    /// </summary>
    [SAP]
    public interface WarehouseSublevelCodeCollectionParams : IDisposable, IBaseSap
    {
        int Count { get; }
        WarehouseSublevelCodeParams Item(object vtIndex);
        WarehouseSublevelCodeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
