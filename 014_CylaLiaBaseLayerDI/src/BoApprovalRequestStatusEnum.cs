/*
 * Approval request statuses; the first three match the decision codes, followed by generated,
 * generated by authorizer, cancelled.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoApprovalRequestStatusEnum
    {
        arsPending = 0,
        arsApproved = 1,
        arsNotApproved = 2,
        arsGenerated = 3,
        arsGeneratedByAuthorizer = 4,
        arsCancelled = 5,
    }
}
