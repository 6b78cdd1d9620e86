/*
 * Defines a closing-code record keyed by Code, with a display name and an optional type, and
 * offers two ways to take a shallow copy of it.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ClosingCode
{
    public class ClosingCode : AppEngineUdo, ICloneable
    {

        [Key]
        public string Code { get; set; }
        public string Name { get; set; }
        public string U_ClosingCodeName { get; set; }
        /// <summary>
        /// This is nullable, so a record can have no type at all.
        /// </summary>
        public ClosingCodeType? U_Type { get; set; }
        

        object ICloneable.Clone()
        {
            return (ClosingCode)this.MemberwiseClone();
        }
        public new ClosingCode Clone()
        {
            return (ClosingCode)this.MemberwiseClone();
        }
    }
}
