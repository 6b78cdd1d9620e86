/*
 * Holds a flat record of a quantity booked against a base entry and line, with type, reason,
 * source, employee, tile and remarks fields, shaped for the OData model by its Key attribute.
 * Clone gives a field-by-field shallow copy of the record.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeQuantityRegistration
{
    public class TimeQuantityRegistration : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// The key is a nullable int, so an instance can exist with no code at all; the model still
        /// treats Code as its identity.
        /// </summary>
        [Key]
        public int? Code { get; set; }

        public string Name { get; set; }

        public string U_PFDBVersion { get; set; }

        public string U_PFVersion { get; set; }

        public double? U_Quantity { get; set; }

        public int? U_BaseEntry { get; set; }

        public int? U_BaseLine { get; set; }

        public string U_Type { get; set; }

        public string U_ReasonCode { get; set; }

        public string U_ReasonType { get; set; }

        public string U_SourceType { get; set; }

        public int? U_SourceEntry { get; set; }

        public int? U_SourceLine { get; set; }

        public int? U_EmpID { get; set; }

        public string U_Remarks { get; set; }

        public string U_TileCode { get; set; }

        public string U_BrowseBy { get; set; }

        Object ICloneable.Clone()
        {
            return (TimeQuantityRegistration)this.MemberwiseClone();
        }

        public TimeQuantityRegistration Clone()
        {
            return (TimeQuantityRegistration)this.MemberwiseClone();
        }
    }
}
