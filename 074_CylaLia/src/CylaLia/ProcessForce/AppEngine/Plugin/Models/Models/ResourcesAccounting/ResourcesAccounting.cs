/*
 * Describes a resource accounting record: system identity fields, version strings and a contained
 * list of account lines. Clone is shallow, so a copy shares the Accounts list with its source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourcesAccounting
{
    public class ResourcesAccounting : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// Code and Name are not marked ReadOnly here, unlike the other identity fields below them.
        /// </summary>
        [Key]
        public string Code { get; set; }
        public string Name { get; set; }

        [ReadOnly(true)]
        public int DocEntry { get; set; }
        [ReadOnly(true)]
        public string Object { get; set; }
        [ReadOnly(true)]
        public int LogInst { get; set; }
        [ReadOnly(true)]
        public int UserSign { get; set; }

        public string U_PFVersion { get; set; }
        public string U_PFDBVersion { get; set; }

        [Contained]
        public List<ResourcesAccountingAccounts> Accounts { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public ResourcesAccounting Clone()
        {
            return (ResourcesAccounting)this.MemberwiseClone();
        }
    }

}
