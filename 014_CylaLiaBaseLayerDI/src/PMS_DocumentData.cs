/*
 * One document line tied to a stage and identified by DocType and DocEntry. Its date, total,
 * status and amount category are exposed read-only. The line can be imported from and exported to
 * XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PMS_DocumentData : System.IDisposable, IBaseSap
    {
        int LineId { get; }
        int StageID { get; set; }
        PMDocumentTypeEnum DocType { get; set; }
        int DocEntry { get; set; }
        System.DateTime DocDate { get; }
        double Total { get; }
        int LineNumber { get; set; }
        LineStatusTypeEnum Status { get; }
        AmountCatTypeEnum AmountCategory { get; }
        Fields UserFields { get; }
        /// <summary>
        /// Categorize and Operation are settable, and both of their enums put the Ignore member at
        /// 0, so a line left unset holds the Ignore values.
        /// </summary>
        PMCategorizeTypeEnum Categorize { get; set; }
        PMOperationTypeEnum Operation { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
