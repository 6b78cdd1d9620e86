/*
 * Country service: AddCountry returns a CountryParams key of the type GetCountry and DeleteCountry
 * accept, UpdateCountry takes the full Country, and GetCountryList returns keys.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CountriesService : IDisposable, IBaseSap
    {

        object GetDataInterface(CountriesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(String bstrFileName);
        object GetDataInterfaceFromXMLString(String bstrXMLString);
        CountryParams AddCountry(Country pICountry);
        void UpdateCountry(Country pICountry);
        void DeleteCountry(CountryParams pICountryParams);
        CountriesParams GetCountryList();
        Country GetCountry(CountryParams pICountryParams);
    }
}
