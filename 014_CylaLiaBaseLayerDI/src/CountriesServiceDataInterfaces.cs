/*
 * Selector for CountriesService.GetDataInterface, three values from zero.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum CountriesServiceDataInterfaces
    {
        csCountry = 0,
        csCountriesParams = 1,
        csCountryParams = 2,
    }
}
