/*
 * Records one reading from a weight scale: nett and gross values, separate date and time fields,
 * the scale, PDC and computer it came from, the whole received message, and the source entry and
 * line it belongs to.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess
{
    public class WeightLog : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// The key is a nullable int, so a log entry built in memory can carry no code until one is
        /// set.
        /// </summary>
        [Key]
        public int? Code { get; set; }

        public int? U_EmpID { get; set; }

        public DateTime? U_Date { get; set; }

        public DateTime? U_Time { get; set; }

        public double? U_Nett { get; set; }

        public double? U_Gross { get; set; }

        public string U_WeightScaleSerialNumber { get; set; }

        public string U_WeightScaleName { get; set; }

        public string U_PDC_ID { get; set; }

        public string U_ComputerName { get; set; }

        public string U_WholeMessage { get; set; }

        public int? U_SourceEntry { get; set; }

        public int? U_SourceLineNum { get; set; }

        Object ICloneable.Clone()
        {
            return (WeightLog)this.MemberwiseClone();
        }

        public WeightLog Clone()
        {
            return (WeightLog)this.MemberwiseClone();
        }
    }
}
