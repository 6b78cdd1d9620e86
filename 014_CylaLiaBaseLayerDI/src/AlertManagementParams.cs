/*
 * Declares the key record for an alert, where Code and Type are settable and Name is read-only,
 * the reverse of AlertManagement's accessors.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface AlertManagementParams : IDisposable, IBaseSap
    {

        int Code { get; set; }

        AlertManagementTypeEnum Type { get; set; }

        string Name { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
