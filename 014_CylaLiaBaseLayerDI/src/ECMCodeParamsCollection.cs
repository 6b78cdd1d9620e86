/*
 * Holds ECMCodeParams entries with Count, Item, Add and XML output. Since it declares a public
 * GetEnumerator, foreach can iterate it.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface ECMCodeParamsCollection : IDisposable, IBaseSap {
        int Count { get; }
        IEnumerator GetEnumerator();
        ECMCodeParams Item(object vtIndex);
        ECMCodeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
