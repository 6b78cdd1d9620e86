/*
 * Collection of TransportationDocumentLineData, exposed by TransportationDocumentData as its line
 * list.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    using System.Collections;

    [SAP]
    public interface TransportationDocumentLineDataCollection : IDisposable, IBaseSap
    {
        int Count { get; }

        /// <summary>
        /// Add returns a TransportationDocumentLineData, and the caller fills the settable fields
        /// on that returned instance.
        /// </summary>
        TransportationDocumentLineData Add();

        IEnumerator GetEnumerator();

        string GetXMLSchema();

        TransportationDocumentLineData Item(object vtIndex);

        void ToXMLFile(string bstrFileName);

        string ToXMLString();
    }
}
