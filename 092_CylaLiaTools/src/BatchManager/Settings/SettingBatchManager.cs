/*
 * Settings carried by batch-manager warehouse and bin models; unset properties read as zero, false
 * or null.
 */
namespace CylaLia.Tools.BatchManager.Settings
{
    public class SettingBatchManager
    {
        public int ActionValue { get; set; }
        public string LoginAuthorization { get; set; }
        public bool CopyAllWhsAndBin { get; set; }
        public bool AllTransaction { get; set; }
        public int BatchQueueValue { get; set; }
    }
}
