/*
 * The editable list of form setting items. Count, Item and GetEnumerator read it, Add hands back
 * an item, and Remove drops one by an object index. The list can only be written out to XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientFormSettingItems : System.IDisposable, IBaseSap
    {
        
        int Count
        {
            get;
        }

        System.Collections.IEnumerator GetEnumerator();

        CylaLia.BaseLayer.DI.WebClientFormSettingItem Item(object vtIndex);

        CylaLia.BaseLayer.DI.WebClientFormSettingItem Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void Remove(object vtIndex);
    }
}
