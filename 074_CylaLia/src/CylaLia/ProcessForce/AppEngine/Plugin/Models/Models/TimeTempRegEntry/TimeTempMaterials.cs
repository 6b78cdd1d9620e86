/*
 * Holds one material row of a temporary time registration entry: a document type and a target
 * entry and number, keyed by line number so it can sit in TimeTempRegEntry.Materials.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry
{
    public class TimeTempMaterials : AppEngineUdo, ICloneable
    {
        public string U_DocType { get; set; }

        public int? U_TargetEntry { get; set; }

        public int? U_TargetNumber { get; set; }

        /// <summary>
        /// ReadOnly marks the line number as not editable for consumers, but code can still set it.
        /// </summary>
        [ReadOnlyAttribute(true)]
        [Key]
        public int U_LineNum { get; set; }

        Object ICloneable.Clone()
        {
            return (TimeTempMaterials)this.MemberwiseClone();
        }

        public TimeTempMaterials Clone()
        {
            return (TimeTempMaterials)this.MemberwiseClone();
        }
    }
}
