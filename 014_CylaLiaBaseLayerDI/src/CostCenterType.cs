/*
 * Cost center type data object: settable code and name, UserFields typed as Fields rather than
 * UserFields, and XML export and import.
 */
using System;



namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CostCenterType : IDisposable, IBaseSap
    {

        String CostCenterTypeCode { get; set; }
        String CostCenterTypeName { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }
}
