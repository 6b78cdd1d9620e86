/*
 * Holds one team header and its member rows. Members is an OData contained navigation, so member
 * rows are reached only through their team and have no entity set of their own. Clone returns a
 * shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team
{
    public class Team : AppEngineUdo, ICloneable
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

        /// <summary>
        /// Required makes DataAnnotations validation reject a null, empty or whitespace-only team
        /// code.
        /// </summary>
        [Required]
        public string U_TeamCode { get; set; }

        public string U_TeamName { get; set; }

        public int? U_TeamChargehandId { get; set; }

        public DateTime? U_TeamDate { get; set; }

        public string U_ShfCode { get; set; }

        public string U_Remarks { get; set; }

        [ContainedAttribute]
        public List<TeamMembers> Members { get; set; }

        object ICloneable.Clone()
        {
            return (Team)MemberwiseClone();
        }

        /// <summary>
        /// MemberwiseClone copies fields one level deep, so the clone and the original share the
        /// same Members list instance.
        /// </summary>
        public Team Clone()
        {
            return (Team)MemberwiseClone();
        }

        
    }
}
