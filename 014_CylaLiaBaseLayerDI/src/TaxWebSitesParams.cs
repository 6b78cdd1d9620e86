/*
 * Collection of TaxWebSiteParams keys of the kind TaxWebSitesService.GetTaxWebSiteList returns,
 * with Count, enumeration, Item and Add.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxWebSitesParams : IBaseSap, IDisposable
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        TaxWebSiteParams Item(object vtIndex);

        TaxWebSiteParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
