/*
 * One operation row of a production plan, keyed by U_LineNum, carrying the plan code, a nullable
 * U_MorDocEntry, operation code, start time and remarks.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SimpleProductionPlanning
{
    public class SimpleProductionPlanningOperations : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string Object { get; set; }
        [ReadOnly(true)]
        public int LogInst { get; set; }
        public string U_SppCode { get; set; }
        public int? U_MorDocEntry { get; set; }
        public string U_OprCode { get; set; }
        /// <summary>
        /// Nullable DateTime, so a row with no start keeps null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? U_StartTime { get; set; }
        public string U_Remarks { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return (SimpleProductionPlanningOperations)base.MemberwiseClone();
        }

        /// <summary>
        /// Returns a member-wise copy typed as this row class.
        /// </summary>
        public new SimpleProductionPlanningOperations Clone()
        {
            return (SimpleProductionPlanningOperations)base.MemberwiseClone();
        }

    }
}
