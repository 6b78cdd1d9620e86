/*
 * Declares a collection of alternative items with Count, object-typed Item, Add, Remove by object
 * index, and XML output only.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface AlternativeItems : IDisposable, IBaseSap
    {

        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        AlternativeItem Item(object vtIndex);

        AlternativeItem Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void Remove(object vtIndex);
    }
}
