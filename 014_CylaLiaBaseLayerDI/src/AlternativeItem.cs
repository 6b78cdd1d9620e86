/*
 * Declares one alternative-item entry with a settable code, a double MatchFactor and remarks, plus
 * XML write and load methods.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface AlternativeItem : IDisposable, IBaseSap
    {

        string AlternativeItemCode { get; set; }

        double MatchFactor { get; set; }

        string Remarks { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
