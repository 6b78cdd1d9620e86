/*
 * Holds the EcmActionLog entries that GetEcmActionLogList returns for one action. It has Count,
 * Item, Add and XML output, and foreach can iterate it.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface EcmActionLogCollection : IDisposable, IBaseSap {
        int Count { get; }
        IEnumerator GetEnumerator();
        EcmActionLog Item(object vtIndex);
        EcmActionLog Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
