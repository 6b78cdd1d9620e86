using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Key passed to Get and Delete and returned by Add; all three members are settable.
    /// </summary>
    [SAP]
    public interface WarehouseSublevelCodeParams : IDisposable, IBaseSap
    {
        System.Int32 WarehouseSublevel { get; set; }
        System.String Code { get; set; }
        System.Int32 AbsEntry { get; set; }
        void ToXMLFile(System.String bstrFileName);
        System.String ToXMLString();
        System.String GetXMLSchema();
        void FromXMLFile(System.String bstrFileName);
        void FromXMLString(System.String bstrXML);
    }
}
