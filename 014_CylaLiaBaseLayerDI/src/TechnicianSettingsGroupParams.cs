/*
 * Key object for a technician settings group, carrying a settable Code and Name plus XML
 * round-trip members.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TechnicianSettingsGroupParams : IBaseSap, IDisposable
    {
        int Code { get; set; }

        string Name { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
