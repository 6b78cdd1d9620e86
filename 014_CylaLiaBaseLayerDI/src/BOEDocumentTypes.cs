/*
 * Collection of full BOEDocumentType records with Count, enumeration, lookup by untyped index and
 * Add; it exports to XML but has no FromXML methods.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOEDocumentTypes : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BOEDocumentType Item(object vtIndex);
        BOEDocumentType Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
