/*
 * Groups three internal string constants for operation time recording documents, visible only
 * inside this assembly.
 */
namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal class OperationTimeRecordingConst
    {
        internal const string Lines = "lines";

        internal const string EmployeeTimeRecords = "EmplTmeRec";

        internal const string Reasons = "REASONS";
    }
}
