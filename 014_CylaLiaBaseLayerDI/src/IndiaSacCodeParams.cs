/*
 * A key object for IndiaSacCodeService with settable AbsEntry and ServiceCode; Add returns it, and
 * Get and Delete take it.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface IndiaSacCodeParams : System.IDisposable, IBaseSap
    {
        int AbsEntry { get; set; }
        string ServiceCode { get; set; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
