using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface WarehouseSublevelCode : IDisposable, IBaseSap
    {
        int WarehouseSublevel { get; set; }
        string Code { get; set; }
        string Description { get; set; }
        /// <summary>
        /// AbsEntry is read-only here but settable on WarehouseSublevelCodeParams, the key the
        /// service uses.
        /// </summary>
        int AbsEntry { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
