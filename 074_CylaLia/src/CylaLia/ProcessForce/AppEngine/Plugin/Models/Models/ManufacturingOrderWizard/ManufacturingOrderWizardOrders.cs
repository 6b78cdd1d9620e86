/*
 * Describes one order row of the manufacturing order wizard, keyed by U_LineNum. It holds parent
 * flags, base line and quantities, priority and level, item, group and revision, required,
 * planned, scheduled and recommended dates and times, warehouse, factor, U_BOMCode and U_RtgCode,
 * statuses, series and target document, scheduling method and parent reference. Its RcmsLinks list
 * is contained under this row, adding a second level of containment below the wizard header.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;





namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard
{
    public class ManufacturingOrderWizardOrders : AppEngineUdo, ICloneable
    {


        public YesNoType? U_IsParent { get; set; }


        public YesNoType? U_IsIndirectParent { get; set; }


        public int? U_BaseLineNum { get; set; }


        public double? U_BaseQty { get; set; }


        public double? U_CreatedQty { get; set; }


        public YesNoType? U_Create { get; set; }


        public int? U_Priority { get; set; }


        public int? U_Level { get; set; }


        public double? U_Quantity { get; set; }


        public string U_Classification { get; set; }


        public string U_ItemCode { get; set; }


        public int? U_ItmsGrpCode { get; set; }


        public string U_Revision { get; set; }


        /// <summary>
        /// Each moment is split into a date property and a time property, both DateTime?, so either
        /// half can be null on its own.
        /// </summary>
        public DateTime? U_RequiredDate { get; set; }


        public DateTime? U_RequiredTime { get; set; }


        public DateTime? U_PlannedStartDate { get; set; }


        public DateTime? U_PlannedEndDate { get; set; }


        public DateTime? U_PlannedStartTime { get; set; }


        public DateTime? U_PlannedEndTime { get; set; }


        public DateTime? U_ScheduledDate { get; set; }


        public DateTime? U_ScheduledTime { get; set; }


        public DateTime? U_RecommendedStartDate { get; set; }


        public DateTime? U_RecommendedStartTime { get; set; }


        public DateTime? U_RecommendedEndDate { get; set; }


        public DateTime? U_RecommendedEndTime { get; set; }


        public string U_Warehouse { get; set; }


        public double? U_Factor { get; set; }


        public string U_BOMCode { get; set; }


        public string U_RtgCode { get; set; }


        /// <summary>
        /// The row keeps two statuses: U_Status uses MORWizardOrderStatus and U_OrderStatus uses
        /// ManufacturingOrderStatus, and each can be set independently.
        /// </summary>
        public MORWizardOrderStatus? U_Status { get; set; }


        public ManufacturingOrderStatus? U_OrderStatus { get; set; }


        public int? U_Series { get; set; }


        public int? U_TargetEntry { get; set; }


        public int? U_TargetDocNum { get; set; }


        public string U_LastErrorMsg { get; set; }


        public PF_MORSchedulingMthd? U_SchedulingMtd { get; set; }


        public string U_ParentType { get; set; }


        /// <summary>
        /// The parent is referenced by U_ParentType, U_ParentKey and U_ParentLineNum values, not by
        /// an object reference.
        /// </summary>
        public string U_ParentKey { get; set; }


        public int? U_ParentLineNum { get; set; }


        public string U_InvntryUom { get; set; }


        public string U_Project { get; set; }

		[ReadOnly(true)]
		[Key]

		 
		public int U_LineNum { get; set; }

		[ContainedAttribute]

		public List<ManufacturingOrderWizardRcmsLinks> RcmsLinks { get; set; } 

		#region IClonable

		object ICloneable.Clone()
		{
			return this.MemberwiseClone();
		}

		public ManufacturingOrderWizardOrders Clone()
		{
			// The clone shares the RcmsLinks list with the original, so adding or removing a link
			// through either one shows in both.
			return (ManufacturingOrderWizardOrders)this.MemberwiseClone();
		}
		#endregion


	}
}
