/*
 * Holds one planning-information line of a resource, keyed by U_LineNum. It names a table and
 * field and carries an optional SQL query with its variable. Nothing here runs the query.
 * U_IsSqlQueryEnabled is a nullable enum, so null is a third state beside its yes and no values.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Resource
{
    public class ResourcePlanningInformation : AppEngineUdo, ICloneable
    {
        public string U_PlanningInfo { get; set; }
        public ResourcePlanningInformationTableType? U_Table { get; set; }
        public string U_Field { get; set; }

        public string U_SqlVariable { get; set; }
        public YesNoType? U_IsSqlQueryEnabled { get; set; }
        public string U_SqlQuery { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public ResourcePlanningInformation Clone()
        {
            return (ResourcePlanningInformation)this.MemberwiseClone();
        }
    }

}
