/*
 * Carries a single settable AbsEntry with XML import and export.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PM_TimeSheetParams : System.IDisposable, IBaseSap
    {
        int AbsEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
