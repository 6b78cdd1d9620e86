/*
 * Carries the input for GTIsService.Import: a settable InboundFile string and a read-only
 * AbsEntry. It also converts to and from XML files and strings.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface GTIParams : System.IDisposable, IBaseSap
    {
        string InboundFile { get; set; }
        int AbsEntry { get; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
