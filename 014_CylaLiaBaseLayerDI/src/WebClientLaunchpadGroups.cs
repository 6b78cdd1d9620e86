/*
 * The editable list of launchpad groups. Count, Item and GetEnumerator read it, Add hands back a
 * group, and Remove drops one by an object index. Only XML output is offered.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientLaunchpadGroups : System.IDisposable, IBaseSap
    {
        
        int Count
        {
            get;
        }

        System.Collections.IEnumerator GetEnumerator();

        CylaLia.BaseLayer.DI.WebClientLaunchpadGroup Item(object vtIndex);

        CylaLia.BaseLayer.DI.WebClientLaunchpadGroup Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void Remove(object vtIndex);
    }
}
