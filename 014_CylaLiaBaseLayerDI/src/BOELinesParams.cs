/*
 * Collection of BOELineParams keys, with Count, enumeration, untyped index lookup, Add and XML
 * export.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOELinesParams : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BOELineParams Item(object vtIndex);
        BOELineParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
