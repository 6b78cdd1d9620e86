/*
 * A countable list of notification params returned by GetList. Item takes an object index and Add
 * hands back an entry. There is no Remove and no XML input.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientNotificationParamsCollection : System.IDisposable, IBaseSap
    {
        
        int Count
        {
            get;
        }

        System.Collections.IEnumerator GetEnumerator();

        CylaLia.BaseLayer.DI.WebClientNotificationParams Item(object vtIndex);

        CylaLia.BaseLayer.DI.WebClientNotificationParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
