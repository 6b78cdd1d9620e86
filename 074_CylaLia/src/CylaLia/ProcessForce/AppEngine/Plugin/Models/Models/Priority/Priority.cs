/*
 * Priority holds one lookup row keyed by Code, with a description, an optional ordering number and
 * an optional default flag. Both Clone methods return the same shallow MemberwiseClone copy.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Priority
{
    using System;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;

    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    public class Priority : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }

        public string Name { get; set; }

        public string U_Description { get; set; }

        public int? U_Order { get; set; }

        public YesNoType? U_IsDefault { get; set; }

        object ICloneable.Clone()
        {
            return (Priority)this.MemberwiseClone();
        }

        public Priority Clone()
        {
            return (Priority)this.MemberwiseClone();
        }
    }
}
