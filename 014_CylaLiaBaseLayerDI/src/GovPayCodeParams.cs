/*
 * A key object for GovPayCodesService holding a settable AbsId and Code; Add returns it, and Get
 * and Delete take it.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface GovPayCodeParams : System.IDisposable, IBaseSap
    {
        int AbsId { get; set; }
        string Code { get; set; }



        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
