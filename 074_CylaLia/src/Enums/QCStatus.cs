/*
 * QC status codes 1 to 6, held nullable as U_QCStatus on batch details.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum QCStatus
    {
        Failed = 1,
        OnHold = 2,
        Inspection = 3,
        Passed = 4, 
        QCTesting = 5,
        ToBeDetermined = 6
    }
}
