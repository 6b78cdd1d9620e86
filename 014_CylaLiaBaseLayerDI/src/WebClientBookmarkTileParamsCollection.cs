/*
 * A countable list of bookmark tile params. Item takes its index as object, and Add hands back a
 * params entry. The list can be written to XML but offers no way to read XML in or to remove
 * entries.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientBookmarkTileParamsCollection : System.IDisposable, IBaseSap
    {
        
        int Count
        {
            get;
        }

        System.Collections.IEnumerator GetEnumerator();

        CylaLia.BaseLayer.DI.WebClientBookmarkTileParams Item(object vtIndex);

        CylaLia.BaseLayer.DI.WebClientBookmarkTileParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
