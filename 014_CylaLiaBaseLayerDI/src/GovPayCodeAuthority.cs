/*
 * One authority row of a GovPayCode, with a read-only AbsId and settable BPLID, State and
 * CardCode, plus XML conversion to and from files and strings.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface GovPayCodeAuthority : System.IDisposable, IBaseSap
    {
        int AbsId { get; }
        int BPLID { get; set; }
        string State { get; set; }
        string CardCode { get; set; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
