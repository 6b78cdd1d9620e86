/*
 * One member row of a team, keyed by U_LineNum within its team's contained Members collection.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team
{
    public class TeamMembers : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// The row repeats the team code and requires it, but nothing here keeps it equal to the
        /// owning team's U_TeamCode.
        /// </summary>
        [Required]
        public string U_TeamCode { get; set; }

        public int? U_EmpId { get; set; }

        public string U_Remarks { get; set; }

        [ReadOnly(true)]
        [Key]
        public Int32 U_LineNum { get; set; }


        object ICloneable.Clone()
        {
            return (TeamMembers)MemberwiseClone();
        }

        public TeamMembers Clone()
        {
            return (TeamMembers)MemberwiseClone();
        }
    }
}
