/*
 * A checklist row of a task, keyed by U_LineNum, with the schedule checklist fields plus aspect
 * and point-type descriptions, maintenance-order template, status and priority, and who updated
 * the row and when. Many fields are marked ReadOnly, which flags them in component metadata but
 * still lets code assign them.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Task
{
    public class Checklist : AppEngineUdo, ICloneable
    {
        public int? U_Sequence { get; set; }
        public string U_CheckCode { get; set; }
        public string U_CheckScope { get; set; }
        /// <summary>
        /// Unlike most enum fields in these models, U_Type and U_Done are non-nullable, so an unset
        /// value reads as the enum's zero value, not null.
        /// </summary>
        [ReadOnly(true)]
        public CheckpointType U_Type { get; set; }
        public YesNoType? U_RequiredEntry { get; set; }
        [ReadOnly(true)]
        public YesNoType U_Done { get; set; }
        [ReadOnly(true)]
        public string U_MeterType { get; set; }
        [ReadOnly(true)]
        public string U_Aspect { get; set; }
        [ReadOnly(true)]
        public string U_AspectDescription { get; set; }
        [ReadOnly(true)]
        public string U_PointType { get; set; }
        [ReadOnly(true)]
        public string U_PointTypeDescription { get; set; }
        [ReadOnly(true)]
        public string U_Findings { get; set; }
        public string U_MICode { get; set; }
        public YesNoType? U_FollowUp { get; set; }
        public FollowUpSource? U_SourceFollowUp { get; set; }
        public string U_MemoFollowUp { get; set; }
        public string U_Remarks { get; set; }
        public string U_TemplateMainOrder { get; set; }
        /// <summary>
        /// Nullable status, so null means no status was set.
        /// </summary>
        public MaintenanceOrderStatus? U_MainOrderStatus { get; set; }
        public string U_MainOrderPriority { get; set; }
        [ReadOnly(true)]
        public string U_UpdatedBy { get; set; }
        /// <summary>
        /// Non-nullable DateTime; a row never assigned a date reads DateTime.MinValue.
        /// </summary>
        [ReadOnly(true)]
        public DateTime U_UpdateDate { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return (Checklist)base.MemberwiseClone();
        }

        public new Checklist Clone()
        {
            return (Checklist)base.MemberwiseClone();
        }
    }
}
