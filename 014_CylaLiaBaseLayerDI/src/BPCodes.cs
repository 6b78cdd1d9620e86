/*
 * Collection of BPCode entries with Count, enumeration, untyped index lookup, Add and export to
 * XML.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BPCodes : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BPCode Item(object vtIndex);
        BPCode Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
