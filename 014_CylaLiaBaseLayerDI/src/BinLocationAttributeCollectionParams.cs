/*
 * Declares the collection that BinLocationAttributesService.GetList returns. It holds
 * BinLocationAttributeParams with count, enumeration, indexed lookup, Add and XML export.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BinLocationAttributeCollectionParams : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BinLocationAttributeParams Item(object vtIndex);
        BinLocationAttributeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();    
    }
}
