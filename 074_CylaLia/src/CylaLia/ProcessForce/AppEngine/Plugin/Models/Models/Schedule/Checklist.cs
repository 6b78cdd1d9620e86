/*
 * A checklist row held inside a schedule record, keyed by U_LineNum, with nullable ints, enums and
 * strings that stay null when a value is not supplied. Both Clone entry points make one shallow
 * member-wise copy, and since every declared field is a value, nullable value or string, the copy
 * shares no mutable data declared here.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule
{
    public class Checklist : AppEngineUdo, ICloneable
    {
        public int? U_TaskLineNum { get; set; }
        public int? U_Sequence { get; set; }
        public string U_CheckCode { get; set; }
        public string U_CheckScope { get; set; }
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
        /// <summary>
        /// Key of the row; ReadOnly only marks the property in component metadata and does not stop
        /// code from setting it.
        /// </summary>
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
