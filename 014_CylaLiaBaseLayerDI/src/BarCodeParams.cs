/*
 * Declares the key object for a barcode. AbsEntry is settable here, unlike on BarCode, while
 * ItemNo, UoMEntry and BarCode are read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BarCodeParams : System.IDisposable, IBaseSap
    {
        int AbsEntry { get; set; }

        string ItemNo { get; }

        int UoMEntry { get; }

        string BarCode { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();    
        
        void FromXMLFile(string bstrFileName);
        
        void FromXMLString(string bstrXML);
    }
}
