/*
 * Defines a meter type keyed by Code. It holds a type name, an optional entry type, and a meter
 * unit code with the unit's name.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EffectiveMeterType
{
    public class EffectiveMeterType : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }
        public string Name { get; set; }
        public string U_TypeName { get; set; }
        public EntryType? U_EntryType { get; set; }
        public string U_MeterUnit { get; set; }
        /// <summary>
        /// The unit name is stored next to the unit code rather than looked up, so the two must be
        /// updated together to stay in step.
        /// </summary>
        public string U_MeterUnitName { get; set; }


        object ICloneable.Clone()
        {
            return (EffectiveMeterType)this.MemberwiseClone();
        }
        public new EffectiveMeterType Clone()
        {
            return (EffectiveMeterType)this.MemberwiseClone();
        }
    }

}
