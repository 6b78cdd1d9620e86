/*
 * One tax web site record: AbsEntry is get-only and comes from the implementation, while the name,
 * URL and description are settable, and the XML members round-trip the record.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxWebSite : IBaseSap, IDisposable
    {
        int AbsEntry { get; }

        string WebSiteName { get; set; }

        string WebSiteURL { get; set; }

        string Description { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
