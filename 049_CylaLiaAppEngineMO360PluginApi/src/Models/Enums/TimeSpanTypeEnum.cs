namespace CylaLia.AppEngine.MO360.Plugin.Models.Models.Enums
{
    /// <summary>
    /// The kind of a Gantt bar: planned from the manufacturing order, booked time, work in progress from the PDC,
    /// downtime or a maintenance order.
    /// </summary>
    public enum TimeSpanTypeEnum
    {
        Planned,
        BookedTime,
        WIPFromPDC,
        DownTime,
        MaintenanceOrder,
    }
}
