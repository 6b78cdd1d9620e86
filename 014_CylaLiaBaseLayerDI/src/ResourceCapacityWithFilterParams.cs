/*
 * Declares the filter for ResourceCapacitiesService.GetListWithFilter, with settable Code,
 * Warehouse, Date and capacity Type, plus XML export and import.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceCapacityWithFilterParams : System.IDisposable , IBaseSap
    {
        string Code { get; set; }
        string Warehouse { get; set; }
        System.DateTime Date { get; set; }
        ResourceCapacityTypeEnum Type { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
