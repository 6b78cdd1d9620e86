/*
 * Holds ElectronicSeries entries with Count, Item, Add and XML output, and foreach can iterate it
 * through GetEnumerator.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface ElectronicSeriesCollection : IDisposable, IBaseSap {
        int Count { get; }
        IEnumerator GetEnumerator();
        ElectronicSeries Item(object vtIndex);
        ElectronicSeries Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
