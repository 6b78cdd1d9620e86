/*
 * Holds a transporter's vehicle lines, which can be indexed by an object argument, appended with
 * Add and removed with Remove. A public GetEnumerator lets foreach walk it.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface EWBTransporter_Lines : IDisposable, IBaseSap {
        int Count { get; }
        IEnumerator GetEnumerator();
        EWBTransporter_Line Item(object vtIndex);
        EWBTransporter_Line Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }
}
