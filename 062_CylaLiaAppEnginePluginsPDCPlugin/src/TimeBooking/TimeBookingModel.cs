using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.TimeBooking
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
    /// <summary>
    /// Wraps an operation time recording with flags and targets for passing work to another
    /// resource or employee. It also carries a mor document entry, a new temp registration entry, a
    /// resource line and a flag for syncing child lines.
    /// </summary>
    public class TimeBookingModel
    {
       
        public OperationTimeRecording employeeTimeBooking { get; set; }
     


        public bool IsPassToOtherRsc { get; set; }
        public bool IsPassToOtherPerson { get; set; }
        public string PassRscCode { get; set; }
        public int PassEmpID { get; set; }
        public int MorDocEntry { get; set; }
        /// <summary>
        /// Starts at -1, so -1 means no booking document entry has been stored yet.
        /// </summary>
        public int CreatedTimeBookingDocEntry { get; set; } = -1;
        public TimeTempRegEntry newEntry { get; set; }
        public int ResourceLine { get; set; }
        public bool SyncChildLines { get; set; }
    }
}
