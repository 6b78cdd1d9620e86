/*
 * Collection of PM_ActivityData lines with count, foreach through GetEnumerator, lookup by untyped
 * index, Add, and XML export.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PM_ActivitiesCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PM_ActivityData Item(object vtIndex);
        PM_ActivityData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
