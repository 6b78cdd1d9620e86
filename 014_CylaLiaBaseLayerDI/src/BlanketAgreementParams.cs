/*
 * Declares the key for blanket agreement service calls: a settable AgreementNo, plus XML
 * round-tripping.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BlanketAgreementParams : System.IDisposable, IBaseSap
    {
        int AgreementNo { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
