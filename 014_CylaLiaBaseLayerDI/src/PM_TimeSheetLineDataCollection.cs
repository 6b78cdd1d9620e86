/*
 * Collection of PM_TimeSheetLineData lines with count, enumeration, lookup by untyped index, Add,
 * Remove, and XML export.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PM_TimeSheetLineDataCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PM_TimeSheetLineData Item(object vtIndex);
        PM_TimeSheetLineData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        /// <summary>
        /// Remove takes the same untyped index as Item; among these collection interfaces it is the
        /// only one with a Remove method.
        /// </summary>
        void Remove(object vtIndex);
    }
}
