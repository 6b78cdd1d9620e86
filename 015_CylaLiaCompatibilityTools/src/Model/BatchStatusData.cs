/*
 * Holds one batch row from the status query: its DistNumber plus the stored and new status values.
 */
namespace CylaLia.Compatibility.Tools.Model
{
    class BatchStatusData
    {
        public string DistNumber { get; set; }
        public string OldStatus { get; set; }
        public string NewStatus { get; set; }
    }
}
