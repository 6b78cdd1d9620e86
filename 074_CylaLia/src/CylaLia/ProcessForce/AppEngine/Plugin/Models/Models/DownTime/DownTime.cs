/*
 * Models a downtime document for a resource, keyed by DocEntry. It holds system-maintained header
 * fields, start and end dates and times, and integer references such as U_MorDE, U_TechnicID,
 * U_ReporterID and U_ClosedBy. It also holds a status and a contained list of reason lines. The
 * Reasons list is OData-contained, so lines are reached through their downtime. Clone shares that
 * list with the copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DownTime
{
    public class DownTime : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        [Key]
        public int DocEntry { get; set; }

        [ReadOnly(true)]
        public  int DocNum { get; set; }
        [ReadOnly(true)]
        public  int Period { get; set; }
        [ReadOnly(true)]
        public  int Instance { get; set; }
        
        public  Int32? Series { get; set; }
        [ReadOnly(true)]
        public  string Object { get; set; }
        [ReadOnly(true)]
        public  int LogInst { get; set; }
        [ReadOnly(true)]
        public  int UserSign { get; set; }
        [ReadOnly(true)]
        public  string Status { get; set; }

        public string U_RscCode { get; set; }
        public int? U_MorDE { get; set; }
        public int? U_MorDN { get; set; }
        public int? U_TechnicID { get; set; }
        public int? U_ReporterID { get; set; }
        public int? U_ClosedBy { get; set; }
        public DownTimeStatus? U_Status { get; set; }
        /// <summary>
        /// U_DocDate and U_StartDate are non-nullable and Required. The start time, end date and
        /// end time are nullable, so a record can exist with no end recorded yet.
        /// </summary>
        [Required]
        public DateTime U_DocDate { get; set; }
        public string U_Remarks { get; set; }
        public string U_OprCode { get; set; }
        public int? U_RscLine { get; set; }
        [Required]
        public DateTime U_StartDate { get; set; }
        public DateTime? U_StartTime { get; set; }
        public DateTime? U_EndDate { get; set; }
        public DateTime? U_EndTime { get; set; }
        public string U_BaseCode { get; set; }

        /// <summary>
        /// The property is named Reasons but holds DownTimeLines, the same property name Complaint
        /// uses for its reason lines.
        /// </summary>
        [Contained]
        public List<DownTimeLines> Reasons { get; set; }
        object ICloneable.Clone()
        {
            return (DownTime)this.MemberwiseClone();
        }
        public new DownTime Clone()
        {
            return (DownTime)this.MemberwiseClone();
        }
    }

}
