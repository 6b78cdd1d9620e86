/*
 * A service code record with a read-only AbsEntry and settable ServiceCode and ServiceName,
 * converted to and from XML; IndiaSacCodeService reads and writes it.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface IndiaSacCode : System.IDisposable, IBaseSap
    {
        int AbsEntry { get; }
        string ServiceCode { get; set; }
        string ServiceName { get; set; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
