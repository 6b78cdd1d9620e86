/*
 * Lists the approval states of a payment: none, pending, approved, rejected, two generated states,
 * and cancelled.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum PaymentsAuthorizationStatusEnum
    {
        pasWithout = 0,
        pasPending = 1,
        pasApproved = 2,
        pasRejected = 3,
        pasGenerated = 4,
        pasGeneratedbyAuthorizer = 5,
        pasCancelled = 6
    }
}
