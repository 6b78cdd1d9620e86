/*
 * Declares the list of partner setup keys that the service's GetList returns, with a count,
 * enumeration, index lookup, Add and XML export.
 */
using System;
using System.Collections;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PartnersSetupsParams : IDisposable, IBaseSap
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        PartnersSetupParams Item(object vtIndex);
        PartnersSetupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
