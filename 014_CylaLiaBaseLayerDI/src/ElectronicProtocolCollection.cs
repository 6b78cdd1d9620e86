/*
 * Holds ElectronicProtocol entries with Count, Item, Add and XML output. foreach can iterate it
 * through GetEnumerator.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface ElectronicProtocolCollection : IDisposable, IBaseSap {
        int Count { get; }
        IEnumerator GetEnumerator();
        ElectronicProtocol Item(object vtIndex);
        ElectronicProtocol Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
