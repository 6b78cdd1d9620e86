/*
 * Collection contract over PMS_ActivityData: count, foreach through GetEnumerator, lookup by
 * untyped index, Add for a new entry, and XML export.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PMS_ActivitiesCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMS_ActivityData Item(object vtIndex);
        PMS_ActivityData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
