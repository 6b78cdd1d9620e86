/*
 * Declares the key object for ReportTypesService: only TypeCode can be set, and the remaining
 * fields carry ReportType's names but are get-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ReportTypeParams : System.IDisposable , IBaseSap
    {
        string TypeCode { get; set; }
        string TypeName { get; }
        string AddonName { get; }
        string AddonFormType { get; }
        string MenuID { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
