/*
 * Describes one task as a settable ID and name pair that can be exported to and imported from XML,
 * either as a file or as a string.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PMC_TaskData : System.IDisposable, IBaseSap
    {
        int TaskID { get; set; }
        string TaskName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
