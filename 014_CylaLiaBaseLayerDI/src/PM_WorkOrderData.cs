/*
 * One work order line that ties a stage to a document through the settable DocNumber and DocEntry,
 * with user fields and XML import and export.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PM_WorkOrderData : System.IDisposable, IBaseSap
    {
        int LineId { get; }
        int StageID { get; set; }
        int DocNumber { get; set; }
        int DocEntry { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
