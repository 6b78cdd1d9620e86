/*
 * One value-range row of a template checkpoint, keyed by U_LineNum within the checkpoint's
 * contained CheckPointValues list. A nullable numeric range from U_RangeValueFrom to
 * U_RangeValueTo is paired with the U_TemplateMO, U_MOStatus, U_MOPriority and U_Memo fields.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint
{
    public class CheckPointValues : AppEngineUdo, ICloneable
    {

        /// <summary>
        /// Both bounds are nullable, and nothing in this class checks that the lower bound is not
        /// above the upper one.
        /// </summary>
        public double? U_RangeValueFrom { get; set; }

        public double? U_RangeValueTo { get; set; }


        public string U_TemplateMO { get; set; }

        public MaintenanceOrderStatus? U_MOStatus { get; set; }

        public string U_MOPriority { get; set; }

        public string U_Memo { get; set; }


        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }


        object ICloneable.Clone()
        {
            return (CheckPointValues)MemberwiseClone();
        }

        public CheckPointValues Clone()
        {
            return (CheckPointValues)MemberwiseClone();
        }
    }
}
