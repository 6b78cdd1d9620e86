using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    /// <summary>
    /// Method's result confidence rating.
    /// </summary>
    [EnumType(new[] { (int)ConfidenceRating.Valid, (int)ConfidenceRating.Invalid, (int)ConfidenceRating.Discontinuity },
              new[] { "V", "I", "D" },
              (int)ConfidenceRating.Valid)]
    public enum ConfidenceRating
    {
        Valid = 1,
        Invalid = 2, 
        Discontinuity =3  
    }

    /// <summary>
    /// Can be set on checkpoint level (<see cref="InspectionReading.IInspectionReading"/>).
    /// </summary>
    [EnumType(new[] { (int)FollowUpSource.Header, (int)FollowUpSource.Findings, (int)FollowUpSource.Values, (int)FollowUpSource.AspectPoint },
              new[] { "H", "F", "V", "A" },
              (int)FollowUpSource.Header)]
    public enum FollowUpSource
    {
        // Header is 0, unlike most enums here that start at 1; it is still the default and is
        // stored as H.
        Header = 0,

        Findings = 1,

        Values = 2,

        AspectPoint = 3
    }

    /// <summary>
    /// Describes the status of the <see cref="InspectionReading.IInspectionReading"/> checkpoint.
    /// </summary>
    [EnumType(new[] { (int)InspectionReadingStatus.Started, (int)InspectionReadingStatus.Closed },
              new[] { "ST", "CL" },
              (int)InspectionReadingStatus.Started)]
    public enum InspectionReadingStatus
    {
        /// <summary>
        /// Started.
        /// </summary>
        Started = 1,

        /// <summary>
        /// Closed.
        /// </summary>
        Closed = 2
    }

    /// <summary>
    /// Describes the status of a maintenance order. 
    /// </summary>
    [EnumType(new[] { (int)MaintenanceOrderStatus.NotSet, (int)MaintenanceOrderStatus.WorkRequest, (int)MaintenanceOrderStatus.NotScheduled,
                      (int)MaintenanceOrderStatus.Scheduled, (int)MaintenanceOrderStatus.Released, (int)MaintenanceOrderStatus.Started,
                      (int)MaintenanceOrderStatus.OnHold, (int)MaintenanceOrderStatus.Finished, (int)MaintenanceOrderStatus.Closed,
                      (int)MaintenanceOrderStatus.Cancelled },
              new[] { "NO", "WR", "NS", "SC", "RL", "ST", "ON", "FN", "CL", "CN" },
              (int)MaintenanceOrderStatus.WorkRequest)]
    public enum MaintenanceOrderStatus
    {
        /// <summary>
        /// Not set.
        /// </summary>
        NotSet = 0,

        /// <summary>
        /// Work request.
        /// </summary>
        WorkRequest = 1,

        /// <summary>
        /// Not scheduled.
        /// </summary>
        NotScheduled = 2,

        /// <summary>
        /// Scheduled.
        /// </summary>
        Scheduled = 3,

        /// <summary>
        /// Released.
        /// </summary>
        Released = 4,

        /// <summary>
        /// Started.
        /// </summary>
        Started = 5,

        /// <summary>
        /// On hold.
        /// </summary>
        OnHold = 6,

        /// <summary>
        /// Finished.
        /// </summary>
        Finished = 7,

        /// <summary>
        /// Closed.
        /// </summary>
        Closed = 8,

        /// <summary>
        /// Cancelled.
        /// </summary>
        Cancelled = 9
    }

    /// <summary>
    /// Maintenance order type.
    /// </summary>
    [EnumType(new[] { (int)MaintenanceOrderType.MaintenanceRequest, (int)MaintenanceOrderType.SetupRequest, (int)MaintenanceOrderType.ChangeOverRequest,
                      (int)MaintenanceOrderType.ManualRequest, (int)MaintenanceOrderType.Breakdown, (int)MaintenanceOrderType.PmRequest },
              new[] { "MR", "SR", "CR", "NR", "BR", "PR" },
              (int)MaintenanceOrderType.MaintenanceRequest)]
    public enum MaintenanceOrderType
    {
        /// <summary>
        /// Maintenance request.
        /// </summary>
        MaintenanceRequest = 1,

        /// <summary>
        /// Setup request.
        /// </summary>
        SetupRequest = 2,

        /// <summary>
        /// Change Over request.
        /// </summary>
        ChangeOverRequest = 3,

        /// <summary>
        /// Manual request.
        /// </summary>
        ManualRequest = 4,

        /// <summary>
        /// Breakdown request.
        /// </summary>
        Breakdown = 5,

        /// <summary>
        /// PM request.
        /// </summary>
        PmRequest = 6
    }

    /// <summary>
    /// Describes the status of a meter reading.
    /// </summary>
    [EnumType(new[] { (int)MeterReadingStatus.Started, (int)MeterReadingStatus.Calculated, (int)MeterReadingStatus.Propagated,
                      (int)MeterReadingStatus.Closed, (int)MeterReadingStatus.Canceled },
              new[] { "ST", "CA", "PR", "CL", "CN" },
              (int)MeterReadingStatus.Started)]
    public enum MeterReadingStatus
    {
        /// <summary>
        /// Started - one of the statuses for meter reading.
        /// </summary>
        Started = 1,

        /// <summary>
        /// Calculated - one of the statuses for meter reading.
        /// </summary>
        Calculated = 2,

        /// <summary>
        /// Propagated - one of the statuses for meter reading.
        /// </summary>
        Propagated = 3,

        /// <summary>
        /// Closed - one of the statuses for meter reading.
        /// </summary>
        Closed = 4,
         
        /// <summary>
        /// Canceled - one of the statuses for meter reading.
        /// </summary>
        Canceled = 5
    }

    /// <summary>
    /// Time dependency of an inspection aspect.
    /// </summary>
    [EnumType(new[] { (int)TimeDependencyType.LinearlyIncreasing, (int)TimeDependencyType.LinearlyDecreasing },
              new[] { "LI", "LD" },
              (int)TimeDependencyType.LinearlyIncreasing)]
    public enum TimeDependencyType
    {
        LinearlyIncreasing = 1,

        LinearlyDecreasing = 2
    }

    /// <summary>
    /// Priority of a maintenance order, stored as "L", "M" or "H" (see MaintenanceOrderPriorityConverter).
    /// </summary>
    public enum MaintenanceOrderPriority
    {
        Low = 1,

        Medium = 2,

        High = 3
    }
}
