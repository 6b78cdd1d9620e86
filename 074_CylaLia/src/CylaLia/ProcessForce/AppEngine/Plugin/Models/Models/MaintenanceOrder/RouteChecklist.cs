/*
 * Describes one route checklist row, keyed by U_LineNum. It holds check code and scope, type,
 * required and done flags, meter type and reading document, aspect and point type codes with
 * descriptions, findings, follow-up data, and the template, status and priority of a related
 * order. Compared with Checklist, it has separate aspect and point type fields instead of an
 * aspect point id, and it carries no inspection values, meter reading values or their statuses.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;





namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder
{
    public class RouteChecklist : AppEngineUdo, ICloneable
    {


        public int? U_Sequence { get; set; }


        public string U_CheckCode { get; set; }


        public string U_CheckScope { get; set; }


        public CheckpointType? U_Type { get; set; }


        public YesNoType? U_RequiredEntry { get; set; }


        public YesNoType? U_Done { get; set; }


        public string U_MeterType { get; set; }


        public string U_ReadingDocNo { get; set; }


        public string U_Aspect { get; set; }


        public string U_AspectDescription { get; set; }


        public string U_PointType { get; set; }


        public string U_PointTypeDescription { get; set; }


        public string U_MethodCode { get; set; }


        public string U_Condition { get; set; }


        public string U_Findings { get; set; }


        public string U_MICode { get; set; }


        public YesNoType? U_FollowUp { get; set; }


        public FollowUpSource? U_SourceFollowUp { get; set; }


        public string U_MemoFollowUp { get; set; }


        public string U_Remarks { get; set; }


        public string U_TemplateMO { get; set; }


        public MaintenanceOrderStatus? U_MainOrderStatus { get; set; }


        public string U_MainOrderPriority { get; set; }

		/// <summary>
		/// The key is the only non-nullable property; it reads 0 on a new row. ReadOnlyAttribute
		/// does not stop code from setting it.
		/// </summary>
		[ReadOnly(true)]
		[Key]

		 
		public int U_LineNum { get; set; } 

		#region IClonable

		object ICloneable.Clone()
		{
			return this.MemberwiseClone();
		}

		public RouteChecklist Clone()
		{
			return (RouteChecklist)this.MemberwiseClone();
		}
		#endregion


	}
}
