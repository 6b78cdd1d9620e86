/*
 * The editable list of conditions within a filter. Count, Item and GetEnumerator read it, Add
 * hands back a condition, and Remove takes an index passed as object. The list can be written to
 * XML but not read from it.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientListviewFilterConditions : System.IDisposable, IBaseSap
    {
        
        int Count
        {
            get;
        }

        System.Collections.IEnumerator GetEnumerator();

        CylaLia.BaseLayer.DI.WebClientListviewFilterCondition Item(object vtIndex);

        CylaLia.BaseLayer.DI.WebClientListviewFilterCondition Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void Remove(object vtIndex);
    }
}
