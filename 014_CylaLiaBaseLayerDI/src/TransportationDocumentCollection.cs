/*
 * Collection of TransportationDocumentData entries with Count, Add, object-indexed Item and XML
 * export of the list.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    using System.Collections;

    [SAP]
    public interface TransportationDocumentCollection : IDisposable, IBaseSap
    {
        int Count { get; }

        TransportationDocumentData Add();

        /// <summary>
        /// Non-generic enumerator: foreach yields object, so cast each element to
        /// TransportationDocumentData.
        /// </summary>
        IEnumerator GetEnumerator();

        string GetXMLSchema();

        TransportationDocumentData Item(object vtIndex);

        void ToXMLFile(string bstrFileName);

        string ToXMLString();
    }
}
