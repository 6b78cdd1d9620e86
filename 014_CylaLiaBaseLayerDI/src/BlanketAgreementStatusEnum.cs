/*
 * Approved is 0, on hold is 1, draft is 2 and terminated is 3.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BlanketAgreementStatusEnum
    {
        asApproved = 0,
        asOnHold,
        asDraft,
        asTerminated
    }
}
