/*
 * Key object that carries only a settable BOEKey; it is passed to GetBOELine to fetch one line.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOELineParams : System.IDisposable, IBaseSap
    {
        int BOEKey { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
