/*
 * Declares overview queries that all take the same item code, system number and guid as the batch
 * queries, and each returns its own model. There is one general overview, plus separate ones for
 * complaints, credit notes, customers, deliveries, inventory, production orders, affected
 * products, returns and QC tests.
 */
using CylaLia.AppEngine.BT360Plugin.Models;

namespace CylaLia.AppEngine.BT360Plugin.Services
{
    public interface IOverviewService
    {
        OverviewModel GetOverview(string itemCode, string sysNumber, string guid);

        OverviewComplaintsModel GetOverviewComplaints(string itemCode, string sysNumber, string guid);

        OverviewCreditNotesModel GetOverviewCreditNotes(string itemCode, string sysNumber, string guid);

        OverviewCustomersModel GetOverviewCustomers(string itemCode, string sysNumber, string guid);

        OverviewDeliveriesModel GetOverviewDeliveries(string itemCode, string sysNumber, string guid);

        OverviewInventoryModel GetOverviewInventory(string itemCode, string sysNumber, string guid);

        OverviewProductionOrdersModel GetOverviewProductionOrders(string itemCode, string sysNumber, string guid);

        OverviewProductsAffectedModel GetOverviewProductsAffected(string itemCode, string sysNumber, string guid);

        OverviewReturnsModel GetOverviewReturns(string itemCode, string sysNumber, string guid);

        OverviewQCTestModel GetOverviewQCTests(string itemCode, string sysNumber, string guid);
    }
}
