/*
 * Lists transfer-level states from ets_New (0) to ets_Error (5); a field that is
 * default-initialized reads as ets_New.
 */
namespace CylaLia.BaseLayer.DI {
    public enum EmployeeTransferStatusEnum 
    {
        ets_New = 0,
        ets_Processing = 1,
        ets_Sent = 2,
        ets_Received = 3,
        ets_Accepted = 4,
        ets_Error = 5
    }
}
