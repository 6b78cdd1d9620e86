/*
 * One finding row of a template checkpoint, held in its contained Findings list and keyed by
 * U_LineNum there. U_Select is a nullable flag but U_General is not, so a new instance starts
 * U_General at default(YesNoType), the enum value zero.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint
{
    public class Findings : AppEngineUdo, ICloneable
    {

        public YesNoType? U_Select { get; set; }

        public string U_FindCode { get; set; }

        /// <summary>
        /// The ReadOnly(true) fields are marked read-only only as metadata; their setters stay
        /// public and can still be assigned.
        /// </summary>
        [ReadOnly(true)]
        public string U_Description { get; set; }

        [ReadOnly(true)]
        public YesNoType U_General { get; set; }

        [ReadOnly(true)]
        public string U_MIClass { get; set; }

        [ReadOnly(true)]
        public string U_MICategory { get; set; }

        public string U_TemplateMO { get; set; }

        public MaintenanceOrderStatus? U_MOStatus { get; set; }

        public string U_MOPriority { get; set; }

        public string U_Memo { get; set; }


        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }


        object ICloneable.Clone()
        {
            return (Findings)MemberwiseClone();
        }

        public Findings Clone()
        {
            return (Findings)MemberwiseClone();
        }
    }
}
