/*
 * Holds two lookup models keyed by Code: PMQualification carries a description, a class and two
 * yes/no flags, and Qualification carries an optional rating and remarks. Each type offers a typed
 * Clone and an explicit ICloneable.Clone, and both produce the same shallow MemberwiseClone copy.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Qualification
{
    using System;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;

    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    public class PMQualification : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }

        public string Name { get; set; }

        public string U_Description { get; set; }

        public string U_Class { get; set; }

        public YesNoType? U_Active { get; set; }

        public YesNoType? U_TrainingRecord { get; set; }

        /// <summary>
        /// Reached only through an ICloneable reference; it returns the same copy as the typed
        /// Clone, typed as object.
        /// </summary>
        object ICloneable.Clone()
        {
            return (PMQualification)this.MemberwiseClone();
        }

        public PMQualification Clone()
        {
            return (PMQualification)this.MemberwiseClone();
        }
    }

    public class Qualification : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }

        public string Name { get; set; }

        public int? U_Rating { get; set; }

        public string U_Remarks { get; set; }

        object ICloneable.Clone()
        {
            return (Qualification)this.MemberwiseClone();
        }

        public Qualification Clone()
        {
            return (Qualification)this.MemberwiseClone();
        }
    }
}
