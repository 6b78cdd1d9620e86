/*
 * Holds attribute group key objects, as GetList on AttributeGroupsService returns them; entries
 * are reached by Count, by enumeration or by Item with an untyped index, and Add returns a new
 * entry.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface AttributeGroupParamsCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        AttributeGroupParams Item(object vtIndex);
        AttributeGroupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
