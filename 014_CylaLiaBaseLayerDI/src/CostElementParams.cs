/*
 * Key for a cost element: only Code is settable, Description is get-only, and XML export and
 * import are offered.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CostElementParams : IDisposable, IBaseSap
    {

        String Code { get; set; }
        String Description { get; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }
}
