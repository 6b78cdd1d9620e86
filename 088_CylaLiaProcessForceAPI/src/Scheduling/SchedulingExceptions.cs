using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Scheduling
{
    /// <summary>
    /// Raised by ScheduleManager.UpdateQuantityForResource when the order's status does not allow
    /// its resource quantities to be recalculated (finished and closed orders are not
    /// rescheduled). Schedule(MultiScheduleParameters) catches it and leaves
    /// the order's quantities as they are.
    /// </summary>
    public class CannotRescheduleManufacturingOrderNotCorrectStatusesException : UDOException
    {
        public CannotRescheduleManufacturingOrderNotCorrectStatusesException(string message) : base(message, "CT_PF_ManufacOrd") { }
    }

    /// <summary>
    /// Raised by ScheduleManager.UpdateQuantityForResource when a frozen resource line would need
    /// its quantity changed. Schedule(MultiScheduleParameters) catches it and only shows the
    /// message as a warning on a DI connection.
    /// </summary>
    public class CannotRescheduleFreezeRscException : UDOException
    {
        public CannotRescheduleFreezeRscException(string message) : base(message, "CT_PF_ManufacOrd") { }
    }
}
