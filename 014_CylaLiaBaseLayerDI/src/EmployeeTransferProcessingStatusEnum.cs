/*
 * Lists per-employee transfer states: four values, against six in the transfer-level enum, with
 * etps_New at zero as the default.
 */
namespace CylaLia.BaseLayer.DI {
    public enum EmployeeTransferProcessingStatusEnum 
    {
        etps_New = 0,
        etps_Sent = 1,
        etps_Accepted = 2,
        etps_Error = 3
    }
}
