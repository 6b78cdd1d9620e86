/*
 * Declares the collection that BarCodesService.GetList returns. It holds BarCodeParams with
 * counting, enumeration, indexed lookup, Add and XML export.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BarCodeParamsCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        BarCodeParams Item(object vtIndex);

        BarCodeParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();    
    }
}
