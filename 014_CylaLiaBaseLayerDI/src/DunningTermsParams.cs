/*
 * Holds the DunningTermParams entries that GetDunningTermList returns. It has Count, an
 * indexer-style Item, Add and XML output, but no Remove and no FromXML methods.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface DunningTermsParams : IDisposable, IBaseSap {
        int Count { get; }
        IEnumerator GetEnumerator();
        DunningTermParams Item(object vtIndex);
        DunningTermParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
