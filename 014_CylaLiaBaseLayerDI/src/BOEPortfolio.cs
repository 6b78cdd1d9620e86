/*
 * Full BOE portfolio record: PortfolioEntry is read-only, while the ID, code, number and
 * description strings can be edited; the record converts to and from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOEPortfolio : System.IDisposable, IBaseSap
    {
        int PortfolioEntry { get; }
        string PortfolioID { get; set; }
        string PortfolioCode { get; set; }
        string PortfolioNum { get; set; }
        string PortfolioDescription { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
