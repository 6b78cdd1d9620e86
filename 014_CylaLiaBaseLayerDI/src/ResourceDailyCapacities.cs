/*
 * Declares the editable list behind Resource.DailyCapacities: Count, Item taking an object index,
 * Add for a new row, Remove and XML export.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceDailyCapacities : System.IDisposable , IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ResourceDailyCapacity Item(object vtIndex);
        ResourceDailyCapacity Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }
}
