/*
 * A countable list of list-view filter params that GetList returns. Item takes an object index and
 * Add hands back an entry. There is no Remove, and no method reads XML into the list.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientListviewFilterParamsCollection : System.IDisposable, IBaseSap
    {
        
        int Count
        {
            get;
        }

        System.Collections.IEnumerator GetEnumerator();

        CylaLia.BaseLayer.DI.WebClientListviewFilterParams Item(object vtIndex);

        CylaLia.BaseLayer.DI.WebClientListviewFilterParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
