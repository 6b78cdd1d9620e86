/*
 * Holds one inspection aspect record keyed by Code. The nullable enum flags keep an unset value
 * distinct from any enum member, and the two Clone methods give shallow copies to interface
 * callers and to typed callers.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Aspect
{
    using System;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    /// <summary>
    ///  Inspection Aspect
    /// </summary>
    // ReSharper disable InconsistentNaming
    public class InspectionAspect : AppEngineUdo, ICloneable
    {
        #region []

        /// <summary>
        /// Code is the only member with an attribute, so none of the other properties is required
        /// or read-only here.
        /// </summary>
        [Key]
        public string Code { get; set; }

        public string Name { get; set; }

        public string U_Description { get; set; }

        public TimeDependencyType? U_TimeDependency { get; set; }

        public string U_ClassCode { get; set; }

        public string U_MeterUnit { get; set; }

        public string U_MeterUnitName { get; set; }

        public YesNoType? U_OutOfService { get; set; }

        public YesNoType? U_RandomResult { get; set; }

        #endregion

        #region C.O.R

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Returns a shallow copy typed as InspectionAspect. Every member is a string or a nullable
        /// value type, so the copy shares no mutable state with the original.
        /// </summary>
        public new InspectionAspect Clone()
        {
            return (InspectionAspect)this.MemberwiseClone();
        }

        #endregion
    }

    // ReSharper restore InconsistentNaming
}
