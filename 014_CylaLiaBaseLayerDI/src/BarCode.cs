/*
 * Declares a barcode record whose AbsEntry is read-only. Its item number, unit-of-measure entry,
 * barcode text and free text are settable, and it round-trips through XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BarCode : System.IDisposable, IBaseSap
    {
        int AbsEntry { get; }

        string ItemNo { get; set; }

        int UoMEntry { get; set; }

        string BarCode { get; set; }
        
        string FreeText { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();    
        
        void FromXMLFile(string bstrFileName);
        
        void FromXMLString(string bstrXML);
    }
}
