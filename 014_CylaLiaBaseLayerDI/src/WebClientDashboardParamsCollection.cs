/*
 * A countable list of dashboard params that GetList returns. Item takes an object index, Add hands
 * back an entry, and there is no Remove and no XML input.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientDashboardParamsCollection : System.IDisposable, IBaseSap
    {
        
        int Count
        {
            get;
        }

        System.Collections.IEnumerator GetEnumerator();

        CylaLia.BaseLayer.DI.WebClientDashboardParams Item(object vtIndex);

        CylaLia.BaseLayer.DI.WebClientDashboardParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
