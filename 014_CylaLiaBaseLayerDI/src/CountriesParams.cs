/*
 * Collection of CountryParams keys, returned by CountriesService.GetCountryList, with Count,
 * enumeration, Item, Add and XML export.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CountriesParams : IDisposable, IBaseSap
    {

        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CountryParams Item(object vtIndex);
        CountryParams Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }
}
