/*
 * Contract for updating the base document behind a pick-and-pack operation, with separate methods
 * for a general base document, a stock transfer and a production order, each given a connection
 * and a SubBusinessItemContainers value.
 */
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;


namespace CylaLia.WMS.API.Tools
{
    public interface IPickAndPackDocumentsTools
    {
        void PickAndpackUpdateBaseDocument(WMSConnection conn, SubBusinessItemContainers listItemBatchAndSerial);

        void PickAndpackUpdateBaseStockTransferDocument(WMSConnection conn, SubBusinessItemContainers listItemBatchAndSerial);

        void PickAndpackUpdateBaseProductionOrder(WMSConnection conn, SubBusinessItemContainers listItemBatchAndSerial);
    }
}
