/*
 * A finding record keyed by string Code, with a description, an optional yes/no general flag and a
 * contained list of Class rows.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Finding
{
    public class Finding : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }

        public string Name { get; set; }

        public string U_Description { get; set; }

        /// <summary>
        /// This is nullable, so an unset flag stays null instead of taking the enum's default
        /// value.
        /// </summary>
        public Enums.YesNoType? U_General { get; set; }

        [Contained]
        public List<Class> Classes { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// The copy is shallow, so the original and the copy share one Classes list.
        /// </summary>
        public new Finding Clone()
        {
            return (Finding)MemberwiseClone();
        }
    }
}
