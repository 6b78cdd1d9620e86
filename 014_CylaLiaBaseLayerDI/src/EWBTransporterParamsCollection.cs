/*
 * Holds the EWBTransporterParams entries that GetEWBTransporterList returns. It has Count, Item,
 * Add and XML output, and foreach can iterate it through GetEnumerator.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface EWBTransporterParamsCollection : IDisposable, IBaseSap {
        int Count { get; }
        IEnumerator GetEnumerator();
        EWBTransporterParams Item(object vtIndex);
        EWBTransporterParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
