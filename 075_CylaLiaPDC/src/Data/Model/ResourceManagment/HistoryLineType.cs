namespace CylaLia.PDC.Data.Model.ResourceManagment
{
    public enum HistoryLineType
    {
        /// <summary>
        /// Lowercase members are matched by name, so renaming them changes any stored or bound
        /// text.
        /// </summary>
        Current, Future, Past, assigned,
        /// <summary>
        /// Resource has some of bookings and some free time to book
        /// </summary>
        parially_booked,

        /// <summary>
        /// (ProcessForcePlugin) Time registry entries associated with Document Lines which were scheduled on resource site
        /// </summary>
        FutureScheduled,
    }
}
