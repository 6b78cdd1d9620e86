/*
 * A key object holding a settable Code, passed to IntegrationPackagesConfigureService.Get, with
 * XML conversion to and from files and strings.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface IntegrationPackageParams : System.IDisposable, IBaseSap
    {
        string Code { get; set; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
