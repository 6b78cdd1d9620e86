/*
 * Key object for cost center types that holds only CostCenterTypeCode, with XML export and import.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CostCenterTypeParams : IDisposable, IBaseSap
    {

        String CostCenterTypeCode { get; set; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }
}
