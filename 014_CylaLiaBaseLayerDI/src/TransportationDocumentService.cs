/*
 * Service for transportation documents. AddTransportationDocument takes full data and returns its
 * key, and GetTransportationDocument and CancelTransportationDocument take that key.
 * UpdateTransportationDocument takes the full data again. Unlike the other services declared
 * alongside it, it offers cancel instead of delete and has no list call, and GetDataInterface
 * returns object for the caller to cast.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface TransportationDocumentService : IDisposable, IBaseSap
    {
        TransportationDocumentParams AddTransportationDocument(TransportationDocumentData pITransportationDocumentData);
        void CancelTransportationDocument(TransportationDocumentParams pITransportationDocumentParams);
        object GetDataInterface(TransportationDocumentServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        TransportationDocumentData GetTransportationDocument(TransportationDocumentParams pITransportationDocumentParams);
        void UpdateTransportationDocument(TransportationDocumentData pITransportationDocumentData);
    }
}
