/*
 * Approval flag for a tax invoice report, pinned to 0 and 1, so a default value reads as
 * NotApproved.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TaxInvoiceReportNTSApprovedEnum
    {
        NotApproved = 0,
        Approved = 1,
    }
}
