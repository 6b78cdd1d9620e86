/*
 * A countable list of launchpad params returned by GetList. Item takes an object index and Add
 * hands back an entry. It has no Remove and cannot read XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientLaunchpadParamsCollection : System.IDisposable, IBaseSap
    {
        
        int Count
        {
            get;
        }

        System.Collections.IEnumerator GetEnumerator();

        CylaLia.BaseLayer.DI.WebClientLaunchpadParams Item(object vtIndex);

        CylaLia.BaseLayer.DI.WebClientLaunchpadParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
