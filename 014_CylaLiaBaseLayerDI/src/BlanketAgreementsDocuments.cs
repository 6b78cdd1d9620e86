/*
 * Declares the collection that GetRelatedDocuments returns. It holds BlanketAgreementsDocument
 * rows with count, enumeration, indexed lookup, Add and XML export.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BlanketAgreementsDocuments : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        BlanketAgreementsDocument Item(object vtIndex);

        BlanketAgreementsDocument Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
