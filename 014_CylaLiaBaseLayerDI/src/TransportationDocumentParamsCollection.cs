/*
 * Collection of TransportationDocumentParams keys, reached through the
 * TransportationDocumentParamsCollection property of TransportationDocumentData.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    using System.Collections;

    [SAP]
    public interface TransportationDocumentParamsCollection : IDisposable, IBaseSap
    {
        int Count { get; }

        TransportationDocumentParams Add();

        /// <summary>
        /// Non-generic: foreach yields object, so each element needs a cast to
        /// TransportationDocumentParams.
        /// </summary>
        IEnumerator GetEnumerator();

        string GetXMLSchema();

        TransportationDocumentParams Item(object vtIndex);

        void ToXMLFile(string bstrFileName);

        string ToXMLString();
    }
}
