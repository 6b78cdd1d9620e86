/*
 * A countable list of preference params returned by GetList. Item takes an object index and Add
 * hands back an entry. It has no Remove and no XML input.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientPreferenceParamsCollection : System.IDisposable, IBaseSap
    {
        
        int Count
        {
            get;
        }

        System.Collections.IEnumerator GetEnumerator();

        CylaLia.BaseLayer.DI.WebClientPreferenceParams Item(object vtIndex);

        CylaLia.BaseLayer.DI.WebClientPreferenceParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
