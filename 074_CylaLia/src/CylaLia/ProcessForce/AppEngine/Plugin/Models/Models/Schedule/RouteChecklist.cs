/*
 * A checklist row that carries U_RouteTaskLineNum where the schedule checklist carries
 * U_TaskLineNum, has no U_Sequence, and otherwise repeats the same check, follow-up and remark
 * fields, keyed by U_LineNum.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule
{
    public class RouteChecklist : AppEngineUdo, ICloneable
    {
        public int? U_RouteTaskLineNum { get; set; }
        public string U_CheckCode { get; set; }
        public string U_CheckScope { get; set; }
        /// <summary>
        /// Enum fields are nullable, so null means unset and is distinct from the enum's zero
        /// value.
        /// </summary>
        public CheckpointType? U_Type { get; set; }
        public YesNoType? U_RequiredEntry { get; set; }
        public YesNoType? U_Done { get; set; }
        public string U_MeterType { get; set; }
        public string U_Findings { get; set; }
        public string U_MICode { get; set; }
        public YesNoType? U_FollowUp { get; set; }
        public FollowUpSource? U_SourceFollowUp { get; set; }
        public string U_MemoFollowUp { get; set; }
        public string U_Remarks { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }


        /// <summary>
        /// Explicit ICloneable implementation; it makes the same shallow copy as the typed Clone
        /// below.
        /// </summary>
        object ICloneable.Clone()
        {
            return (RouteChecklist)base.MemberwiseClone();
        }

        public new RouteChecklist Clone()
        {
            return (RouteChecklist)base.MemberwiseClone();
        }

    }
}
