/*
 * Selects the data interface GetDataInterface returns; the six members are valued 0 to 5 in order,
 * so tdsTransportationDocumentParams is 5.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TransportationDocumentServiceDataInterfaces
    {
        tdsTransportationDocumentCollection,
        tdsTransportationDocumentData,
        tdsTransportationDocumentLineDataCollection,
        tdsTransportationDocumentLineData,
        tdsTransportationDocumentParamsCollection,
        tdsTransportationDocumentParams
    }
}
