/*
 * Collection of CostCenterType with Count, enumeration, Item by object index, Add and XML export,
 * but no XML import.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CostCenterTypes : IDisposable, IBaseSap
    {

        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CostCenterType Item(object vtIndex);
        CostCenterType Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }
}
