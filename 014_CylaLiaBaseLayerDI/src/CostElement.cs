/*
 * Cost element data object with settable Code, Description and IsActive flag, plus XML export and
 * import.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CostElement : IDisposable, IBaseSap
    {

        String Code { get; set; }
        String Description { get; set; }
        BoYesNoEnum IsActive { get; set; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }
}
