/*
 * Collection of CostCenterTypeParams keys, returned by
 * CostCenterTypesService.GetCostCenterTypeList, with Count, enumeration, Item, Add and XML export.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CostCenterTypesParams : IDisposable, IBaseSap
    {

        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CostCenterTypeParams Item(object vtIndex);
        CostCenterTypeParams Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }
}
