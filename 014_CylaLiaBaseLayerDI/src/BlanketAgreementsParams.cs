/*
 * Declares the collection that GetBlanketAgreementList returns. It holds BlanketAgreementParams
 * keys with count, enumeration, indexed lookup, Add and XML export.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BlanketAgreementsParams : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        BlanketAgreementParams Item(object vtIndex);

        BlanketAgreementParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
