/*
 * A countable list of form setting params returned by GetList. Item takes an object index and Add
 * hands back an entry. It has no Remove and cannot be loaded from XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientFormSettingParamsCollection : System.IDisposable, IBaseSap
    {
        
        int Count
        {
            get;
        }

        System.Collections.IEnumerator GetEnumerator();

        CylaLia.BaseLayer.DI.WebClientFormSettingParams Item(object vtIndex);

        CylaLia.BaseLayer.DI.WebClientFormSettingParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
