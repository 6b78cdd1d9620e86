/*
 * Collection of PMS_OpenIssueData entries with count, enumeration, lookup by untyped index, Add,
 * and XML export.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PMS_OpenIssuesCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMS_OpenIssueData Item(object vtIndex);
        PMS_OpenIssueData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
