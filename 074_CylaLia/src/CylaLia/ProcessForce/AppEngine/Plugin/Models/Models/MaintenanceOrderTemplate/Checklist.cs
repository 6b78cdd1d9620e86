/*
 * Describes one checklist entry under a task: a check code and scope, a checkpoint type, meter and
 * aspect references, findings, and follow-up data including a source, memo, template code, status
 * and priority. U_LineNum is the key, and Clone returns a shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrderTemplate
{
    public class Checklist : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        public int? U_Sequence { get; set; }

        public string U_CheckCode { get; set; }

        public string U_CheckScope { get; set; }

        /// <summary>
        /// U_Type and U_Done are not nullable, unlike most enum fields here, so an unset entry
        /// holds each enum's default zero value instead of null.
        /// </summary>
        [ReadOnly(true)]
        public CheckpointType U_Type { get; set; }

        public YesNoType? U_RequiredEntry { get; set; }

        [ReadOnly(true)]
        public YesNoType U_Done { get; set; }

        public string U_MeterType { get; set; }

        public string U_Aspect { get; set; }

        [ReadOnly(true)]
        public string U_AspectDescription { get; set; }

        public string U_PointType { get; set; }

        [ReadOnly(true)]
        public string U_PointTypeDescription { get; set; }

        public string U_Findings { get; set; }

        public string U_MICode { get; set; }

        /// <summary>
        /// The follow-up fields are independent nullable values. Nothing in this class ties
        /// U_FollowUp to whether the other follow-up fields are filled.
        /// </summary>
        public YesNoType? U_FollowUp { get; set; }

        public FollowUpSource? U_SourceFollowUp { get; set; }

        public string U_MemoFollowUp { get; set; }

        public string U_Remarks { get; set; }

        public string U_TemplateMO { get; set; }

        public MaintenanceOrderStatus? U_MainOrderStatus { get; set; }

        public string U_MainOrderPriority { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public Checklist Clone()
        {
            return (Checklist)MemberwiseClone();
        }
    }
}
