/*
 * Holds one child line of a meter reading. It gives a level, meter code, type and unit, a yes/no
 * U_Inherited flag, and the reading, derived reading and usage totals, all as nullable doubles.
 * U_LineNum is its read-only key.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MeterReading
{
    public class Inheritence : AppEngineUdo, ICloneable
    {

        /// <summary>
        /// DocEntry, Object and LogInst are read-only.
        /// </summary>
        [ReadOnly(true)]
        public int DocEntry { get; set; }
        [ReadOnly(true)]
        public string Object { get; set; }
        [ReadOnly(true)]
        public int LogInst { get; set; }
        public string U_Level { get; set; }
        public string U_MICode { get; set; }
        public string U_MeterType { get; set; }
        public string U_MeterUnit { get; set; }
        public Enums.YesNoType? U_Inherited { get; set; }
        public double? U_Reading { get; set; }
        public double? U_DerivedReading { get; set; }
        /// <summary>
        /// Calculated and recorded usage are kept as separate properties: U_CalculatedTotalUsage
        /// beside U_TotalUsage, and U_CalculatedUsageSinceInstall beside U_UsageSinceInstall.
        /// </summary>
        public double? U_CalculatedTotalUsage { get; set; }
        public double? U_CalculatedUsageSinceInstall { get; set; }
        public double? U_TotalUsage { get; set; }
        public double? U_UsageSinceInstall { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return (Inheritence)this.MemberwiseClone();
        }

        public Inheritence Clone()
        {
            return (Inheritence)this.MemberwiseClone();
        }

    }
}
