namespace CylaLia.AppEngine.MO360.Plugin.Models.Models.Enums
{
    /// <summary>
    /// The kind of a Gantt bar: planned from the manufacturing order, booked time, work in progress from the PDC,
    /// downtime or a maintenance order. Booked and WIP are the names the span builder's cases give the booked and
    /// work-in-progress kinds.
    /// </summary>
    public enum TimeSpanTypeEnum
    {
        Planned,
        BookedTime,
        WIPFromPDC,
        DownTime,
        MaintenanceOrder,
        Booked = BookedTime,
        WIP = WIPFromPDC
    }
}
