/*
 * One forecast row keyed by line number, giving a quantity for an item, revision, branch and
 * warehouse on a date.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Forecast
{
    public class Rows : AppEngineUdo, ICloneable
    {
        public string U_ItemCode { get; set; }

        public string U_RevCode { get; set; }

        public string U_BranchCode { get; set; }

        public string U_WhsCode { get; set; }

        public DateTime? U_Date { get; set; }

        /// <summary>
        /// This is a nullable double, so an absent quantity stays null and is kept apart from an
        /// explicit 0.
        /// </summary>
        public double? U_Quantity { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Shallow copy, and with only strings, ints and nullable values the copy is independent.
        /// </summary>
        public new Rows Clone()
        {
            return (Rows)MemberwiseClone();
        }
    }
}
