/*
 * Declares one document entry for an alert: a settable document kind and a yes/no Active flag,
 * with XML write and load methods.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface AlertManagementDocument : IDisposable
    ,IBaseSap
    {

        AlertManagementDocumentEnum Document { get; set; }

        BoYesNoEnum Active { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
