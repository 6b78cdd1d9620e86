/*
 * An editable list of dashboard cards. Count, Item and GetEnumerator read it, Add hands back a
 * card, and Remove drops one by an index given as object. Only writing out to XML is offered.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientDashboardCards : System.IDisposable, IBaseSap
    {
        
        int Count
        {
            get;
        }

        System.Collections.IEnumerator GetEnumerator();

        CylaLia.BaseLayer.DI.WebClientDashboardCard Item(object vtIndex);

        CylaLia.BaseLayer.DI.WebClientDashboardCard Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void Remove(object vtIndex);
    }
}
