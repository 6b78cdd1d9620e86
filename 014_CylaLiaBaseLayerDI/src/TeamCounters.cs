/*
 * Collection of TeamCounter entries; besides Count, Item and Add it has Remove, which takes an
 * object index like Item does.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TeamCounters : IBaseSap, IDisposable
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        TeamCounter Item(object vtIndex);

        TeamCounter Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void Remove(object vtIndex);
    }
}
