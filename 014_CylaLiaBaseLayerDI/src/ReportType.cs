/*
 * Declares a report type record whose TypeCode is read-only while its name, default layout, add-on
 * and menu fields can be set, with XML export and import.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ReportType : System.IDisposable , IBaseSap
    {
        /// <summary>
        /// Get-only, so the code of a new type cannot be assigned through this interface.
        /// </summary>
        string TypeCode { get; }
        string TypeName { get; set; }
        string DefaultReportLayout { get; set; }
        string AddonName { get; set; }
        string AddonFormType { get; set; }
        string MenuID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
