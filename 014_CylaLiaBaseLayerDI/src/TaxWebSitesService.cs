/*
 * Service for tax web sites: a TaxWebSiteParams key selects a site for Get, Remove and
 * SetAsDefault, and AddTaxWebSite returns such a key for the new site. GetTaxWebSiteList returns a
 * key collection, and GetDefaultWebSite returns a single key.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxWebSitesService : IBaseSap, IDisposable
    {
        /// <summary>
        /// Returns object, so the caller casts it to the interface its enum member names.
        /// </summary>
        object GetDataInterface(TaxWebSitesServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(string bstrFileName);

        object GetDataInterfaceFromXMLString(string bstrXMLString);

        TaxWebSite GetTaxWebSite(TaxWebSiteParams pITaxWebSiteParams);

        TaxWebSiteParams AddTaxWebSite(TaxWebSite pITaxWebSite);

        void UpdateTaxWebSite(TaxWebSite pITaxWebSite);

        void RemoveTaxWebSite(TaxWebSiteParams pITaxWebSiteParams);

        TaxWebSitesParams GetTaxWebSiteList();

        void SetAsDefault(TaxWebSiteParams pITaxWebSiteParams);

        TaxWebSiteParams GetDefaultWebSite();
    }
}
