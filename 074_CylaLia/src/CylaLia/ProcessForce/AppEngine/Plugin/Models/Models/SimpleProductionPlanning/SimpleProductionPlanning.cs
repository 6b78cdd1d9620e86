/*
 * A production planning header keyed by Code, with plan code, name, resource code and date and a
 * contained list of operation rows.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SimpleProductionPlanning
{
    public class SimpleProductionPlanning : AppEngineUdo, ICloneable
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
        public string U_SppCode { get; set; }
        public string U_SppName { get; set; }
        public string U_SppRscCode { get; set; }
        public DateTime? U_SppDate { get; set; }

        /// <summary>
        /// Contained marks Operations as an OData containment navigation; the list is null until
        /// assigned.
        /// </summary>
        [Contained]
        public List<SimpleProductionPlanningOperations> Operations { get; set; }

        object ICloneable.Clone()
        {
            return (SimpleProductionPlanning)base.MemberwiseClone();
        }

        /// <summary>
        /// Member-wise copy: the clone and original hold the same Operations list instance, so row
        /// changes show in both.
        /// </summary>
        public new SimpleProductionPlanning Clone()
        {
            return (SimpleProductionPlanning)base.MemberwiseClone();
        }

    }
}
