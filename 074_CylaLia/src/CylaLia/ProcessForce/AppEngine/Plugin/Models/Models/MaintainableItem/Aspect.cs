/*
 * Holds one aspect line as a flat set of settable properties: codes with their descriptions, a
 * nominal value with its unit, and lower and upper threshold values, each paired with a string
 * field. U_LineNum is the key. Both Clone methods return a shallow copy made by MemberwiseClone.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintainableItem
{
    public class Aspect : AppEngineUdo, ICloneable
    {
        public string U_Aspect { get; set; }

        [ReadOnly(true)]
        public string U_AspectDescription { get; set; }

        public string U_AspectClassCode { get; set; }

        [ReadOnly(true)]
        public string U_AspectClassDescription { get; set; }

        public string U_MethodCode { get; set; }

        [ReadOnly(true)]
        public string U_MethodDescription { get; set; }

        public string U_MethodClassCode { get; set; }

        [ReadOnly(true)]
        public string U_MethodClassDescription { get; set; }

        /// <summary>
        /// Numeric fields are nullable, so null means a value was never given rather than zero.
        /// Nothing in this class checks that the Min values sit below the Max values.
        /// </summary>
        public double? U_NominalValue { get; set; }

        public string U_Uom { get; set; }

        public double? U_MinExtreme { get; set; }

        public double? U_MinCritical { get; set; }

        public double? U_MinPreventive { get; set; }

        public string U_MinStdWO { get; set; }

        public string U_MinPrevWO { get; set; }

        public string U_MinExtremeWO { get; set; }

        public double? U_MaxExtreme { get; set; }

        public double? U_MaxCritical { get; set; }

        public double? U_MaxPreventive { get; set; }

        public string U_MaxStdWO { get; set; }

        public string U_MaxPrevWO { get; set; }

        public string U_MaxExtremeWO { get; set; }

        /// <summary>
        /// Key marks the line number as the entity key. Because it is an int, it reads 0 until set.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public Aspect Clone()
        {
            return (Aspect)MemberwiseClone();
        }
    }
}
