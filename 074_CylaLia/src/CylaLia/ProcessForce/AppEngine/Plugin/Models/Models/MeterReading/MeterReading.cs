/*
 * Models one meter reading document keyed by a read-only DocEntry. It carries the meter code,
 * entry type, reading and usage figures, maintenance order references, checkpoint and follow-up
 * flags, status and memo text. It also holds previous-reading and counter fields, and a contained
 * Inheritences list of child lines. Clone makes a shallow copy that shares that list.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MeterReading
{
    public class MeterReading : AppEngineUdo, ICloneable
    {

        [ReadOnly(true)]
        [Key]
        public int DocEntry { get; set; }
        /// <summary>
        /// DocNum and Series are nullable and editable here, whereas DocEntry, UserSign and Status
        /// are read-only.
        /// </summary>
        public int? DocNum { get; set; }
        public int? Series { get; set; }
        [ReadOnly(true)]
        public int UserSign { get; set; }
        [ReadOnly(true)]
        public string Status { get; set; }
        public string U_MICode { get; set; }
        public Enums.EntryType? U_EntryType { get; set; }
        public double? U_Reading { get; set; }
        public double? U_DerivedReading { get; set; }
        public double? U_TotalUsage { get; set; }
        public double? U_UsageSinceInstall { get; set; }
        public double? U_PhysicalMeterCurrentUsage { get; set; }
        public double? U_PhysicalMeterTotalUsage { get; set; }
        public string U_MaintenanceOrder { get; set; }
        /// <summary>
        /// U_MaintenanceOrderCheckpointLineNum is int?, so it can be left null.
        /// </summary>
        public int? U_MaintenanceOrderCheckpointLineNum { get; set; }
        public string U_FollowUpMaintenanceOrder { get; set; }
        /// <summary>
        /// The reading's date and time are held in two separate DateTime? properties.
        /// </summary>
        public DateTime? U_Date { get; set; }
        public DateTime? U_Time { get; set; }
        public string U_PhysicalMICode { get; set; }
        public Enums.Meter? U_Meter { get; set; }
        public string U_MeterType { get; set; }
        public string U_MeterUnit { get; set; }
        public Enums.MeterReadingStatus? U_Status { get; set; }
        public string U_CheckCode { get; set; }
        public string U_CheckScope { get; set; }
        public Enums.CheckpointType? U_CheckpointType { get; set; }
        public string U_FindCode { get; set; }
        public Enums.YesNoType? U_RequiredEntry { get; set; }
        public Enums.YesNoType? U_Done { get; set; }
        public Enums.YesNoType? U_FollowUp { get; set; }
        public Enums.FollowUpSource? U_SourceFollowUp { get; set; }
        public Enums.YesNoType? U_IsCorrection { get; set; }
        public string U_TemplateMainOrder { get; set; }
        public Enums.MaintenanceOrderStatus? U_MainOrderStatus { get; set; }
        public string U_MainOrderPriority { get; set; }
        public string U_Memo { get; set; }
        public string U_Remarks { get; set; }
        public Enums.CreatedFromType? U_CreatedFromType { get; set; }
        /// <summary>
        /// U_LastReading, U_CalculatedCurrentReading, U_NumberTurnsOver, U_ReadingsOrder and
        /// U_MaxValue are nullable, so each can be absent on its own; the class itself computes
        /// none of them.
        /// </summary>
        public double? U_LastReading { get; set; }
        public string U_LastReadingDocument { get; set; }
        public double? U_CalculatedCurrentReading { get; set; }
        public int? U_NumberTurnsOver { get; set; }
        public int? U_ReadingsOrder { get; set; }
        public double? U_MaxValue { get; set; }


        /// <summary>
        /// [Contained] exposes Inheritences as an OData containment navigation reached through this
        /// reading; it is null until assigned.
        /// </summary>
        [Contained]
        public List<Inheritence> Inheritences { get; set; }
        object ICloneable.Clone()
        {
            return (MeterReading)this.MemberwiseClone();
        }

        public MeterReading Clone()
        {
            return (MeterReading)this.MemberwiseClone();
        }


    }
}
