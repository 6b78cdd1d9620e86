/*
 * Represents one hourly rate row of a trade, contained in Trade.Rates and keyed by line number.
 * Each row gives a rate and currency for a type of hours and a department over a start-to-end date
 * range.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;


using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Trade
{
    public class Rate : AppEngineUdo, ICloneable
    {
        [ReadOnlyAttribute(true)]
        public string Code { get; set; }

        [ReadOnlyAttribute(true)]
        public string Object { get; set; }

        [ReadOnlyAttribute(true)]
        public int LogInst { get; set; }

        /// <summary>
        /// The type of hours uses the HourType enum and is nullable, so a row can leave it unset.
        /// </summary>
        public HourType? U_TypeOfHours { get; set; }

        public string U_Department { get; set; }

        public double? U_HourlyRate { get; set; }

        public DateTime? U_StartDate { get; set; }

        public DateTime? U_EndDate { get; set; }

        public string U_Currency { get; set; }

        [ReadOnlyAttribute(true)]
        [Key]
        public int U_LineNum { get; set; }

        /// <summary>
        /// Both clone methods return the same shallow copy; this one serves callers holding an
        /// ICloneable reference, and the public one spares them a cast.
        /// </summary>
        Object ICloneable.Clone()
        {
            return (Rate)this.MemberwiseClone();
        }

        public Rate Clone()
        {
            return (Rate)this.MemberwiseClone();
        }
    }
}
