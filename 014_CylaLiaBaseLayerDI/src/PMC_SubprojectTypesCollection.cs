/*
 * Defines a disposable, countable collection of PMC_SubprojectTypeData entries. Entries are looked
 * up through an untyped index and appended with Add. The collection can be written out as XML but
 * offers no way to read XML back in.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PMC_SubprojectTypesCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Item takes an object, so the interface does not fix whether the index is a position, a
        /// key or either.
        /// </summary>
        PMC_SubprojectTypeData Item(object vtIndex);
        PMC_SubprojectTypeData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
