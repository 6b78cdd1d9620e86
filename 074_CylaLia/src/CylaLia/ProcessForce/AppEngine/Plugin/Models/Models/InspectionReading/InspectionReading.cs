using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectionReading
{
    /// <summary>
    /// Inspection reading document keyed by DocEntry. Unlike the other system fields, DocNum and
    /// Series are writable and nullable, so clients may send or omit them.
    /// </summary>
    public class InspectionReading : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
        [ReadOnly(true)]
        [Key]
		public int DocEntry { get; set; } // DocEntry

		public Nullable<int> DocNum { get; set; } // DocNum

        [ReadOnly(true)]
		public int Period { get; set; } // Period

        [ReadOnly(true)]
		public int Instance { get; set; } // Instance

		public Nullable<int> Series { get; set; } // Series

        [ReadOnly(true)]
		public string Object { get; set; } // Object

        [ReadOnly(true)]
		public int LogInst { get; set; } // LogInst

        [ReadOnly(true)]
		public int UserSign { get; set; } // UserSign

        [ReadOnly(true)]
		public string Status { get; set; } // Status
		
		public string U_MICode { get; set; } // Maintenance Indicator Code
		/// <summary>
		/// Null means no reading. A genuine zero reading is accompanied by U_ConfirmZero.
		/// </summary>
		public Nullable<double> U_Value { get; set; } // Value
		public Nullable<YesNoType> U_ConfirmZero { get; set; } // Confirm Zero
		public string U_MaintenanceOrder { get; set; } // Maintenance Order
		public string U_MESIPCode { get; set; } // MES IP Code
		public Nullable<int> U_MaintenanceOrderCheckpointLineNum { get; set; } // Worder Checkpoint Line Num
		public string U_FollowUpMaintenanceOrder { get; set; } // Follow UP Maintenance Order
		/// <summary>
		/// Date and time are stored in two separate DateTime fields. Combine them yourself, because
		/// each may be null independently.
		/// </summary>
		public Nullable<System.DateTime> U_Date { get; set; } // Date
		public Nullable<System.DateTime> U_Time { get; set; } // Time
		public string U_AspectPointId { get; set; } // Aspect Point
		public string U_UoM { get; set; } // UoM
		/// <summary>
		/// Typed status, distinct from the ReadOnly string Status above.
		/// </summary>
		public Nullable<InspectionReadingStatus> U_Status { get; set; } // Status
		public string U_CheckCode { get; set; } // Checkpoint
		public string U_CheckScope { get; set; } // Checkpoint Scope
		public Nullable<CheckpointType> U_CheckpointType { get; set; } // Checkpoint Type
		public string U_FindCode { get; set; } // Finding Type
		public Nullable<YesNoType> U_RequiredEntry { get; set; } // Required Entry
		public Nullable<YesNoType> U_Done { get; set; } // Done
		public Nullable<YesNoType> U_FollowUp { get; set; } // Follow UP
		public Nullable<FollowUpSource> U_SourceFollowUp { get; set; } // Source Follow UP
		public string U_Critical { get; set; } // Critical
		public string U_TemplateMainOrder { get; set; } // Template Maintenance Order
		public Nullable<MaintenanceOrderStatus> U_MainOrderStatus { get; set; } // Maintenance Order Status
		public string U_MainOrderPriority { get; set; } // Priority
		public string U_Memo { get; set; } // Memo
		public string U_Remarks { get; set; } // Remarks
		                                        
		/// <summary>
		/// Shallow copy. All members are strings, ints or nullable values.
		/// </summary>
		object ICloneable.Clone() { return (InspectionReading)this.MemberwiseClone(); }
		public InspectionReading Clone() { return (InspectionReading)this.MemberwiseClone(); }
    }
}
