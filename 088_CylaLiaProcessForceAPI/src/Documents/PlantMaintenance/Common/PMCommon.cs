using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    /// <summary>
    /// Enum of a Maintenance Checklist types.
    /// </summary>
    public enum ChecklistKind
    {
        /// <summary>
        /// Task Checklist.
        /// </summary>
        TaskChecklist = 1,

        /// <summary>
        /// MOT Checklist.
        /// </summary>
        MOTChecklist = 2,

        /// <summary>
        /// MOT Route Checklist.
        /// </summary>
        MOTRouteChecklist = 3,

        /// <summary>
        /// MO Checklist.
        /// </summary>
        MOChecklist = 4,

        /// <summary>
        /// MO route Checklist.
        /// </summary>
        MORouteChecklist = 5,

        /// <summary>
        /// Schedule Checklist.
        /// </summary>
        ScheduleChecklist = 6,

        /// <summary>
        /// Schedule Route Checklist.
        /// </summary>
        ScheduleRouteChecklist = 7,

        /// <summary>
        /// Nothing specified.
        /// </summary>
        Nothing = 8
    }

    /// <summary>
    /// Describes <see cref="CheckpointType"/> of the <see cref="InspectionReading.IInspectionReading"/>.
    /// </summary>
    [EnumType(new[] { (int)CheckpointType.ChecklistItem, (int)CheckpointType.Question, (int)CheckpointType.Quantitative,
                      (int)CheckpointType.Qualitative, (int)CheckpointType.Inspection, (int)CheckpointType.MeterReading },
              new[] { "CI", "QS", "QN", "QL", "IN", "MR" },
              (int)CheckpointType.ChecklistItem)]
    public enum CheckpointType
    {
        /// <summary>
        /// Checklist item.
        /// </summary>
        ChecklistItem = 1, 

        /// <summary>
        /// Question.
        /// </summary>
        Question = 2,

        /// <summary>
        /// Quantitative.
        /// </summary>
        Quantitative = 3,

        /// <summary>
        /// Qualitative question.
        /// </summary>
        Qualitative = 4,

        /// <summary>
        /// Inspection point.
        /// </summary>
        Inspection = 5, 
         
        /// <summary>
        /// Meter Reading checkpoint.
        /// </summary>
        MeterReading = 6
    }
}
