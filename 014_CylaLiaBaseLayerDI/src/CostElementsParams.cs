/*
 * Collection of CostElementParams keys, as returned by GetCostElementList, with Count,
 * enumeration, Item by object index, Add and XML export.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CostElementsParams : IDisposable, IBaseSap
    {

        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CostElementParams Item(object vtIndex);
        CostElementParams Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }
}
