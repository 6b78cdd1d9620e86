/*
 * Key object for a BOE portfolio: only PortfolioEntry can be set, while PortfolioID and
 * PortfolioCode are read back for display.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOEPortfolioParams : System.IDisposable, IBaseSap
    {
        int PortfolioEntry { get; set; }
        string PortfolioID { get; }
        string PortfolioCode { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
