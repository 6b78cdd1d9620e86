/*
 * Describes a resource property: system identity fields, its code, name and remarks, and a
 * contained list of word lines. Clone is shallow, so the copy shares the Words list with the
 * original.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty
{
    public class ResourceProperty : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }
        [ReadOnly(true)]
        public string Name { get; set; }

        [ReadOnly(true)]
        public int DocEntry { get; set; }
        [ReadOnly(true)]
        public string Object { get; set; }
        [ReadOnly(true)]
        public int LogInst { get; set; }
        [ReadOnly(true)]
        public int UserSign { get; set; }

        public string U_RscPrpCode { get; set; }
        public string U_RscPrpName { get; set; }
        public string U_RscPrpRemarks { get; set; }

        /// <summary>
        /// Words is a containment navigation, so each ResourcePropertyWords line is reached through
        /// its parent property and keyed there by U_LineNum.
        /// </summary>
        [Contained]
        public List<ResourcePropertyWords> Words { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public ResourceProperty Clone()
        {
            return (ResourceProperty)this.MemberwiseClone();
        }
    }
}
