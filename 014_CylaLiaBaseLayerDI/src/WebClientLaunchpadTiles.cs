/*
 * The editable list of tiles within a group. Count, Item and GetEnumerator read it, Add hands back
 * a tile, and Remove drops one by an object index. It can only be written out to XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientLaunchpadTiles : System.IDisposable, IBaseSap
    {
        
        int Count
        {
            get;
        }

        System.Collections.IEnumerator GetEnumerator();

        CylaLia.BaseLayer.DI.WebClientLaunchpadTile Item(object vtIndex);

        CylaLia.BaseLayer.DI.WebClientLaunchpadTile Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void Remove(object vtIndex);
    }
}
