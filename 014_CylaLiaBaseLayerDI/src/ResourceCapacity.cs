/*
 * Declares one capacity entry for a resource on a date in a warehouse. It holds an amount, a
 * capacity type, and four document links (source, base, owning and reverted), each split into a
 * type, an entry and a line number. ID is get-only and every other field can be set.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceCapacity : System.IDisposable , IBaseSap
    {
        /// <summary>
        /// Get-only here; ResourceCapacityParams exposes ID as settable for lookups.
        /// </summary>
        int ID { get; }
        string Code { get; set; }
        string Warehouse { get; set; }
        System.DateTime Date { get; set; }
        ResourceCapacityTypeEnum Type { get; set; }
        double Capacity { get; set; }
        /// <summary>
        /// The source, owning and base link enums all use 202, and source and owning also share 59
        /// and 60, so an int cast carries a value between them unchanged.
        /// </summary>
        ResourceCapacitySourceTypeEnum SourceType { get; set; }
        int SourceEntry { get; set; }
        int SourceLineNum { get; set; }
        ResourceCapacityBaseTypeEnum BaseType { get; set; }
        int BaseEntry { get; set; }
        int BaseLineNum { get; set; }
        ResourceCapacityActionEnum Action { get; set; }
        ResourceCapacityOwningTypeEnum OwningType { get; set; }
        int OwningEntry { get; set; }
        int OwningLineNum { get; set; }
        ResourceCapacityRevertedTypeEnum RevertedType { get; set; }
        int RevertedEntry { get; set; }
        int RevertedLineNum { get; set; }
        /// <summary>
        /// MemoSource and SingleRunMemoSource use the same enum, where 0 is rcmsUnknown.
        /// </summary>
        ResourceCapacityMemoSourceEnum MemoSource { get; set; }
        string Memo { get; set; }
        double SingleRunCapacity { get; set; }
        ResourceCapacityMemoSourceEnum SingleRunMemoSource { get; set; }
        string SingleRunMemo { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
