/*
 * Declares the collection that BinLocationsService.GetList returns. It holds BinLocationParams
 * with count, enumeration, indexed lookup, Add and XML export.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BinLocationCollectionParams : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        BinLocationParams Item(object vtIndex);

        BinLocationParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();    
    }
}
