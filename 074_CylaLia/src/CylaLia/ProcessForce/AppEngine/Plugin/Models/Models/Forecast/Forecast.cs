/*
 * A forecast header keyed by Code. It holds its own forecast code and name, a nullable date range,
 * an owner and an optional view type, plus a contained list of Rows that carry the quantities.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Forecast
{
    public class Forecast : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }

        public string Name { get; set; }

        public string U_ForecastCode { get; set; }

        public string U_ForecastName { get; set; }

        /// <summary>
        /// Start and end are both optional, and nothing here checks that U_StartDate comes before
        /// U_EndDate.
        /// </summary>
        public DateTime? U_StartDate { get; set; }

        public DateTime? U_EndDate { get; set; }

        public string U_OwnerCode { get; set; }

        public Enums.ViewType? U_View { get; set; }
        
        [Contained]
        public List<Rows> Rows { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// The copy is shallow, so Rows is the same list in both the original and the copy.
        /// </summary>
        public new Forecast Clone()
        {
            return (Forecast)MemberwiseClone();
        }
    }
}
