/*
 * A countable list of recent-activity params returned by GetList. Item takes an object index and
 * Add hands back an entry. Nothing here removes entries or reads XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientRecentActivityParamsCollection : System.IDisposable, IBaseSap
    {
        
        int Count
        {
            get;
        }

        System.Collections.IEnumerator GetEnumerator();

        CylaLia.BaseLayer.DI.WebClientRecentActivityParams Item(object vtIndex);

        CylaLia.BaseLayer.DI.WebClientRecentActivityParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
