/*
 * Holds three internal string constants whose names refer to the document's lines, employee time
 * records and reasons.
 */
namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    class OperationTimeRecordingAdjustmentConst
    {
        #region Fields
        internal const string Lines = "lines";
        internal const string EmployeeTimeRecords = "EmplTmeRec";
        internal const string Reasons = "Reasons";
        #endregion
    }
}
