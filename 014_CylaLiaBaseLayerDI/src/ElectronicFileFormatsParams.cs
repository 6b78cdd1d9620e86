/*
 * Holds the ElectronicFileFormatParams entries that GetElectronicFileFormatList returns. It has
 * Count, Item, Add and XML output, and a public GetEnumerator lets foreach iterate it.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface ElectronicFileFormatsParams : IDisposable, IBaseSap {
        int Count { get; }
        IEnumerator GetEnumerator();
        ElectronicFileFormatParams Item(object vtIndex);
        ElectronicFileFormatParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
