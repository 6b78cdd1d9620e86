/*
 * A substitute record keyed by Code, with remarks and two contained child lists: revision rows and
 * BOM configuration rows.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System.Collections.Generic;
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Substitute
{
    public class Substitute : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }
        public string Name { get; set; }
        public string U_Remarks { get; set; }

        /// <summary>
        /// Both lists are null until assigned.
        /// </summary>
        [Contained]
        public List<SubstituteRevision> Revisions { get; set; }

        [Contained]
        public List<SubstituteBomConfiguration> BomConfigurations { get; set; }


        object ICloneable.Clone()
        {
            return (Substitute)base.MemberwiseClone();
        }

        /// <summary>
        /// Shallow copy: the clone shares the Revisions and BomConfigurations list instances with
        /// the original.
        /// </summary>
        public new Substitute Clone()
        {
            return (Substitute)base.MemberwiseClone();
        }

    }
}
