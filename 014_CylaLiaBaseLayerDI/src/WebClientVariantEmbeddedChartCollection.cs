/*
 * The editable list of charts embedded in a variant. Count, Item and GetEnumerator read it, Add
 * hands back a chart, and Remove takes an object index. The list can only be written out to XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientVariantEmbeddedChartCollection : System.IDisposable, IBaseSap
    {
        
        int Count
        {
            get;
        }

        System.Collections.IEnumerator GetEnumerator();

        CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChart Item(object vtIndex);

        CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChart Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void Remove(object vtIndex);
    }
}
