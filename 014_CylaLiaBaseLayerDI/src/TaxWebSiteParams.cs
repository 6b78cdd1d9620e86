/*
 * Key object for a tax web site: AbsEntry is settable to identify a site, and WebSiteName is
 * get-only and read back.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxWebSiteParams : IBaseSap, IDisposable
    {
        int AbsEntry { get; set; }

        string WebSiteName { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
