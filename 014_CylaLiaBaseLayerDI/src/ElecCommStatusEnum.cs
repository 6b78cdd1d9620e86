/*
 * ecsApproved = 0, so an unset field reads as approved.
 */
namespace CylaLia.BaseLayer.DI {
    public enum ElecCommStatusEnum {
        ecsApproved = 0,
        ecsPendingApproval = 1,
        ecsRejected = 2,
    }
}
