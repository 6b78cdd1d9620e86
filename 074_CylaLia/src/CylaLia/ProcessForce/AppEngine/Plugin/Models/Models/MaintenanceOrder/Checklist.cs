/*
 * Describes one checklist row, keyed by U_LineNum. It holds check code and scope, meter and
 * inspection readings with their statuses, findings, follow-up data, and the template, status and
 * priority values for a related maintenance order. Every property except the key is nullable or a
 * string, so an unset reading or flag reads null rather than zero or the enum's zero value. Clone
 * makes a shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;





namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder
{
    public class Checklist : AppEngineUdo, ICloneable
    {

		/// <summary>
		/// ReadOnlyAttribute is only metadata for consumers that honor it; the setter stays public,
		/// so code can still assign the key. [Key] makes U_LineNum the entity key, and it reads 0
		/// on a new row.
		/// </summary>
		[ReadOnly(true)]
		[Key]

		
		public int U_LineNum { get; set; }


        public int? U_Sequence { get; set; }


        public string U_CheckCode { get; set; }


        public string U_CheckScope { get; set; }


        public CheckpointType? U_Type { get; set; }


        public YesNoType? U_RequiredEntry { get; set; }


        public YesNoType? U_Done { get; set; }


        public string U_MeterType { get; set; }


        public string U_ReadingDocNo { get; set; }


        public string U_InspectionDocNo { get; set; }


        public string U_AspectPointId { get; set; }


        public string U_AspectPointDescription { get; set; }


        public string U_MethodCode { get; set; }


        public string U_Condition { get; set; }


        /// <summary>
        /// Null marks a missing reading, so a real reading of 0 stays distinguishable.
        /// U_InspectionValue below works the same way.
        /// </summary>
        public double? U_EMReading { get; set; }


        public MeterReadingStatus? U_MRStatus { get; set; }


        public double? U_InspectionValue { get; set; }


        public InspectionReadingStatus? U_InspStatus { get; set; }


        public string U_Findings { get; set; }


        public string U_MICode { get; set; }


        public YesNoType? U_FollowUp { get; set; }


        public FollowUpSource? U_SourceFollowUp { get; set; }


        public string U_MemoFollowUp { get; set; }


        public string U_Remarks { get; set; }


        public string U_TemplateMO { get; set; }


        public MaintenanceOrderStatus? U_MainOrderStatus { get; set; }


        public string U_MainOrderPriority { get; set; }


        public string U_MainOrderDocument { get; set; }


        public ConfidenceRating? U_ConfidenceRating { get; set; }


        public YesNoType? U_Completed { get; set; }

		#region IClonable

		object ICloneable.Clone()
		{
			return this.MemberwiseClone();
		}

		public Checklist Clone()
		{
			// MemberwiseClone copies fields shallowly, including inherited ones. The cast always
			// holds because the copy has this instance's runtime type.
			return (Checklist)this.MemberwiseClone();
		}
		#endregion


	}
}
