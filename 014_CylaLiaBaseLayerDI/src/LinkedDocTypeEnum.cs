/*
 * Six values from 0 to 5; ldtEmptyLink is 0, so default(LinkedDocTypeEnum) equals it.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum LinkedDocTypeEnum
    {
        ldtEmptyLink = 0,
        ldtSalesOpportunitiesLink = 1,
        ldtSalesQuotationsLink = 2,
        ldtSalesOrdersLink = 3,
        ldtDeliveriesLink = 4,
        ldtARInvoicesLink = 5,
    }

}
