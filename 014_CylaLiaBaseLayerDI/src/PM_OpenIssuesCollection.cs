/*
 * Collection of PM_OpenIssueData entries with count, enumeration, lookup by untyped index, Add,
 * and XML export.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PM_OpenIssuesCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PM_OpenIssueData Item(object vtIndex);
        PM_OpenIssueData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
