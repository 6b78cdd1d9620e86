/*
 * Time sheet header holding type, user and name, department, date range and attachment entry. Its
 * lines sit in a get-only collection. The header can be imported from and exported to XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PM_TimeSheetData : System.IDisposable, IBaseSap
    {
        int AbsEntry { get; set; }
        /// <summary>
        /// DocNumber and SAPPassport have no setters, so they can only be read through this
        /// interface.
        /// </summary>
        int DocNumber { get; }
        TimeSheetTypeEnum TimeSheetType { get; set; }
        int UserID { get; set; }
        string LastName { get; set; }
        string FirstName { get; set; }
        int Department { get; set; }
        System.DateTime DateFrom { get; set; }
        /// <summary>
        /// The name is spelled Dateto with a lower-case t, and C# names are case-sensitive, so
        /// DateTo does not resolve.
        /// </summary>
        System.DateTime Dateto { get; set; }
        PM_TimeSheetLineDataCollection PM_TimeSheetLineDataCollection { get; }
        string SAPPassport { get; }
        int AttachmentEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
