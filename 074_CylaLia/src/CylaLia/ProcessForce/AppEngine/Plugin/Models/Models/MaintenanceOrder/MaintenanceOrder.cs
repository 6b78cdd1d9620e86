/*
 * Models a maintenance order header, keyed by DocEntry, together with its contained child lists:
 * Tasks, Materials, Tools, Attachments, Documents and RouteMaintenanceOrders. Header fields cover
 * item and problem codes, type, status and priority, a scheduling window, the U_PmSch schedule
 * block, reporting and assignment, status timestamps, closing codes and financial dimensions.
 * Fields marked read-only, such as DocEntry, Period, UserSign and the U_PmSch block, use
 * non-nullable value types or strings. The writable scalar fields are nullable or strings, so
 * unset values stay null. Clone copies the header shallowly, so the child lists remain shared with
 * the original.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Microsoft.AspNet.OData.Builder;





namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder
{
    public class MaintenanceOrder : AppEngineUdo, ICloneable
    {

		/// <summary>
		/// [Key] makes DocEntry the entity key. ReadOnlyAttribute marks it read-only for consumers
		/// that honor it, but the setter stays public.
		/// </summary>
		[ReadOnly(true)]
		[Key]

		 
		public int DocEntry { get; set; }


        /// <summary>
        /// DocNum is a writable int?, so an order may carry no number (null). In contrast, DocEntry
        /// is a non-nullable int that reads 0 when unset.
        /// </summary>
        public int? DocNum { get; set; }

		[ReadOnly(true)]
		
		public int Period { get; set; }

		[ReadOnly(true)]
		
		public int Instance { get; set; } 


        public int? Series { get; set; }

		[ReadOnly(true)]
		
		public string Object { get; set; }

		[ReadOnly(true)]
		
		public int LogInst { get; set; }

		[ReadOnly(true)]
		
		public int UserSign { get; set; } 

		[ReadOnly(true)]

        public string Status { get; set; }


        public string U_TemplateMO { get; set; }


        public string U_MIClassCode { get; set; }


        public string U_MICategoryCode { get; set; }


        public string U_MICode { get; set; }


        public string U_MIName { get; set; }


        public string U_ProblemCode { get; set; }


        public YesNoType? U_MIExclude { get; set; }


        public YesNoType? U_MODependent { get; set; }


        public string U_JobScope { get; set; }


        public MaintenanceOrderType? U_MOType { get; set; }


        public MaintenanceOrderStatus? U_MOStatus { get; set; }


        public string U_MOPriority { get; set; }


        public string U_MOClassCode { get; set; }


        public string U_MOCategoryCode { get; set; }


        /// <summary>
        /// Duration and hours per day are TimeSpan values, not plain numbers: 8 hours is
        /// TimeSpan.FromHours(8), and its TotalHours gives 8.0 back.
        /// </summary>
        public TimeSpan? U_Duration { get; set; }


        public TimeSpan? U_HoursPerDay { get; set; }


        /// <summary>
        /// Scheduled start and end are each split into a date property and a time property, all
        /// DateTime?. Either half can be null independently of the other.
        /// </summary>
        public DateTime? U_SchStartDate { get; set; }


        public DateTime? U_SchEndDate { get; set; }


        public DateTime? U_SchStartTime { get; set; }


        public DateTime? U_SchEndTime { get; set; }


        public string U_MILocation { get; set; }


        public string U_SourceMO { get; set; }


        public string U_Dependence { get; set; }

		[ReadOnly(true)]
		
		public string U_PMSchedule { get; set; } 

		/// <summary>
		/// The U_PmSch properties are read-only and non-nullable. When never set, numbers read 0,
		/// DateTime values read DateTime.MinValue and enums read their zero value, not null.
		/// </summary>
		[ReadOnly(true)]
		
		public PMScheduleType U_PmSchType { get; set; } 

		[ReadOnly(true)]
		
		public int U_PmSchLineId { get; set; } 

		[ReadOnly(true)]
		
		public DateTime U_PmSchTriggerDate { get; set; } 

		[ReadOnly(true)]
		
		public DateTime U_PmSchTriggerTime { get; set; } 

		[ReadOnly(true)]
		
		public DateTime U_PmSchRequiredDate { get; set; } 

		[ReadOnly(true)]
		
		public DateTime U_PmSchRequiredTime { get; set; } 

		[ReadOnly(true)]
		
		public double U_PmSchTriggerValue { get; set; } 

		[ReadOnly(true)]
		
		public double U_PmSchRequiredValue { get; set; } 

		[ReadOnly(true)]
		
		public string U_PmSchEMType { get; set; } 

		[ReadOnly(true)]
		
		public string U_PmSchMeterUnit { get; set; } 

		[ReadOnly(true)]
		
		public YesNoType U_PmSchTimeBased { get; set; } 

		[ReadOnly(true)]
		
		public YesNoType U_PmSchMeterBased { get; set; } 

		[ReadOnly(true)]
		
		public YesNoType U_PmSchExclude { get; set; } 

		[ReadOnly(true)]
		
		public PMTriggeredBy U_PmSchTriggeredBy { get; set; }


        public string U_SourceMOR { get; set; }


        public string U_Downtime { get; set; }


        public YesNoType? U_Warranty { get; set; }


        public string U_CreatedBy { get; set; }


        public string U_ReportedBy { get; set; }


        public DateTime? U_ReportDate { get; set; }


        public DateTime? U_ReportTime { get; set; }


        public string U_AssignedBy { get; set; }


        public string U_AssignedTo { get; set; }


        public DateTime? U_StatusDate { get; set; }


        public DateTime? U_StatusTime { get; set; }


        public DateTime? U_ClosingDate { get; set; }


        public DateTime? U_ClosingTime { get; set; }


        public DateTime? U_FinishingDate { get; set; }


        public DateTime? U_FinishingTime { get; set; }


        public DateTime? U_CancelingDate { get; set; }


        public DateTime? U_CancelingTime { get; set; }


        public DateTime? U_TestingDate { get; set; }


        public DateTime? U_TestingTime { get; set; }


        public string U_Memo { get; set; }


        public string U_MaterialListCode { get; set; }


        public string U_MaterialListName { get; set; }


        public string U_MaterialListClass { get; set; }


        public string U_Remarks { get; set; }

		
		public string U_ClosingProblemCode { get; set; }


        public string U_FailureCode { get; set; }


        public string U_CauseCode { get; set; }


        public string U_ActionCode { get; set; }


        public string U_ClosingRemarks { get; set; }


        public DateTime? U_CloseDate { get; set; }


        public DateTime? U_CloseTime { get; set; }


        public string U_FinancialProject { get; set; }


        public string U_Dimension1 { get; set; }


        public string U_Dimension2 { get; set; }


        public string U_Dimension3 { get; set; }


        public string U_Dimension4 { get; set; }


        public string U_Dimension5 { get; set; }

		/// <summary>
		/// ContainedAttribute makes Tasks a contained navigation in the OData model, so its rows
		/// are addressed through their parent order and have no entity set of their own. The list
		/// has no initializer and is null until assigned.
		/// </summary>
		[ContainedAttribute]

		public List<Task> Tasks { get; set; }


		[ContainedAttribute]

		public List<Material> Materials { get; set; }


		[ContainedAttribute]

		public List<Tool> Tools { get; set; }


		/// <summary>
		/// Through containment, each attachment row is identified by its U_LineNum within this
		/// order.
		/// </summary>
		[ContainedAttribute]

		public List<Attachment> Attachments { get; set; }


		[ContainedAttribute]

		public List<Document> Documents { get; set; }


		[ContainedAttribute]

		public List<RouteMaintenanceOrder> RouteMaintenanceOrders { get; set; } 

		#region IClonable

		object ICloneable.Clone()
		{
			return this.MemberwiseClone();
		}

		public MaintenanceOrder Clone()
		{
			// The clone's Tasks, Materials, Tools, Attachments, Documents and
			// RouteMaintenanceOrders are the same List instances as the original's. For example,
			// adding a row to clone.Materials also adds it to the original. Code that needs
			// independent rows must build new lists.
			return (MaintenanceOrder)this.MemberwiseClone();
		}
		#endregion


	}
}
