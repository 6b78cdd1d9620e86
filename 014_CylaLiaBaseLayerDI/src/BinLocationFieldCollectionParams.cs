/*
 * Declares the collection that BinLocationFieldsService.GetList returns. It holds
 * BinLocationFieldParams with count, enumeration, indexed lookup, Add and XML export.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BinLocationFieldCollectionParams : System.IDisposable, IBaseSap
    {
        int Count { get; }
        
        System.Collections.IEnumerator GetEnumerator();
        
        BinLocationFieldParams Item(object vtIndex);

        BinLocationFieldParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();    
    }
}
