/*
 * Declares the key and result object for resource capacities: only ID can be set, and every other
 * field repeats a ResourceCapacity property as get-only. A caller sets ID and passes the object to
 * ResourceCapacitiesService.Get, while Add returns one and GetList returns a collection of them.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceCapacityParams : System.IDisposable , IBaseSap
    {
        /// <summary>
        /// The only writable member, so no other field can be filled in through this interface.
        /// </summary>
        int ID { get; set; }
        string Code { get; }
        string Warehouse { get; }
        System.DateTime Date { get; }
        ResourceCapacityTypeEnum Type { get; }
        double Capacity { get; }
        ResourceCapacitySourceTypeEnum SourceType { get; }
        int SourceEntry { get; }
        int SourceLineNum { get; }
        ResourceCapacityBaseTypeEnum BaseType { get; }
        int BaseEntry { get; }
        int BaseLineNum { get; }
        ResourceCapacityActionEnum Action { get; }
        ResourceCapacityOwningTypeEnum OwningType { get; }
        int OwningEntry { get; }
        int OwningLineNum { get; }
        ResourceCapacityRevertedTypeEnum RevertedType { get; }
        int RevertedEntry { get; }
        int RevertedLineNum { get; }
        ResourceCapacityMemoSourceEnum MemoSource { get; }
        string Memo { get; }
        double SingleRunCapacity { get; }
        ResourceCapacityMemoSourceEnum SingleRunMemoSource { get; }
        string SingleRunMemo { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
