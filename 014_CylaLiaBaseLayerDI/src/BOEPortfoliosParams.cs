/*
 * Collection of BOEPortfolioParams keys, as GetBOEPortfolioList returns them, with Count,
 * enumeration, untyped index lookup and Add.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOEPortfoliosParams : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BOEPortfolioParams Item(object vtIndex);
        BOEPortfolioParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
