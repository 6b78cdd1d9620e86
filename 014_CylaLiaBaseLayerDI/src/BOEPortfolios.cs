/*
 * Collection of full BOEPortfolio records with Count, enumeration, untyped index lookup, Add and
 * export to XML.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOEPortfolios : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BOEPortfolio Item(object vtIndex);
        BOEPortfolio Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
