/*
 * Approval decision codes: pending 0, approved 1, not approved 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoApprovalRequestDecisionEnum
    {
        ardPending = 0,
        ardApproved = 1,
        ardNotApproved = 2,
    }
}
