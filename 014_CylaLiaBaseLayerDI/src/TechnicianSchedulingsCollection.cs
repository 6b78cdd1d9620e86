/*
 * Collection of TechnicianSchedulings entries with Count, enumeration, Item by object index and
 * Add.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TechnicianSchedulingsCollection : IBaseSap, IDisposable
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        TechnicianSchedulings Item(object vtIndex);

        TechnicianSchedulings Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
