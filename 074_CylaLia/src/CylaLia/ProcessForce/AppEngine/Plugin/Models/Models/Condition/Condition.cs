/*
 * Defines a condition record keyed by Code, with a name, description and class code, and returns
 * shallow copies either typed or through ICloneable.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Condition
{
    public class Condition : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }
        public string Name { get; set; }
        public string U_Description { get; set; }
        /// <summary>
        /// This is a plain string rather than a navigation property, so no related record is loaded
        /// with it.
        /// </summary>
        public string U_ClassCode { get; set; }

        object ICloneable.Clone()
        {
            return (Condition)this.MemberwiseClone();
        }
        public new Condition Clone()
        {
            return (Condition)this.MemberwiseClone();
        }
    }
}
