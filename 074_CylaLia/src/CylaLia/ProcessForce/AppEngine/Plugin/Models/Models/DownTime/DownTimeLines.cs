/*
 * Holds one reason line of a downtime document, with a reason code, type and remarks. It is keyed
 * by its line number within DownTime.Reasons.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DownTime
{
    public class DownTimeLines : AppEngineUdo, ICloneable
    {
        public string U_ReasonCode { get; set; }
        public string U_Remarks { get; set; }
        /// <summary>
        /// U_Type is a free string, not an enum as on several other models, so its values are not
        /// type-checked.
        /// </summary>
        public string U_Type { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return (DownTimeLines)this.MemberwiseClone();
        }
        public new DownTimeLines Clone()
        {
            return (DownTimeLines)this.MemberwiseClone();
        }
    }

}
