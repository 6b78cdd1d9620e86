/*
 * Holds one row of the Resources list contained in BulkChangeScenario, tying a resource code to a
 * routing, a routing operation and an operation through the U_BC-prefixed base fields. Editable
 * time, rate, capacity and code fields are nullable, so null means not set. The resource type, the
 * four TimeSpan totals and the line number are read-only non-nullable values. Clone returns a
 * shallow copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario
{
	public class BulkChangeResources : AppEngineUdo, ICloneable
	{
        public int? U_BCBaseLineNum { get; set; }

        public string U_BCBOMCode { get; set; }

        public string U_BCBOMItemCode { get; set; }

        public string U_BCBOMRevision { get; set; }

        public string U_BCNewRscCode { get; set; }

        public string U_BCChangedFields { get; set; }

        public Enums.YesNoType? U_BCSelected { get; set; }

        public Enums.YesNoType? U_BCIsNew { get; set; }

        public Enums.YesNoType? U_BCToDelete { get; set; }

        public string U_RtgCode { get; set; }

		public int? U_RtgOprCode { get; set; }

		public string U_OprCode { get; set; }
		/// <summary>
		/// Read-only and non-nullable, so it holds 0 when never assigned, unlike the nullable
		/// U_RtgOprCode above.
		/// </summary>
		[ReadOnly(true)]
		public int U_RtgOprRscCode { get; set; }
		/// <summary>
		/// Non-nullable enum, so an unassigned value is the enum's zero member rather than null.
		/// </summary>
		[ReadOnly(true)]
		public Enums.ResourceType U_RscType { get; set; }

		public string U_IsDefault { get; set; }

		public string U_MachineCode { get; set; }

		public double? U_QueueTime { get; set; }

		public double? U_SetupTime { get; set; }

		public double? U_RunTime { get; set; }

		public double? U_StockTime { get; set; }

		public Enums.RateType? U_RunRate { get; set; }

		public Enums.RateType? U_StockRate { get; set; }

		public Enums.RateType? U_SetupRate { get; set; }

		public Enums.RateType? U_QueueRate { get; set; }

		public string U_Remarks { get; set; }

		public string U_RscCode { get; set; }

		public Enums.YesNoType? U_HasCycles { get; set; }

		public double? U_CycleCap { get; set; }

		public int? U_NrOfResources { get; set; }

		public Enums.IssueType? U_IssueType { get; set; }

		public string U_Project { get; set; }

		public string U_OcrCode { get; set; }

		public string U_OcrCode2 { get; set; }

		public string U_OcrCode3 { get; set; }

		public string U_OcrCode4 { get; set; }

		public string U_OcrCode5 { get; set; }
		/// <summary>
		/// The four read-only TimeSpan totals sit beside the editable nullable U_QueueTime,
		/// U_SetupTime, U_RunTime and U_StockTime doubles. This class derives neither from the
		/// other, and an unassigned total reads TimeSpan.Zero.
		/// </summary>
		[ReadOnly(true)]
		public TimeSpan U_QueueTotal { get; set; }
		[ReadOnly(true)]
		public TimeSpan U_SetupTotal { get; set; }
		[ReadOnly(true)]
		public TimeSpan U_RunTotal { get; set; }
		[ReadOnly(true)]
		public TimeSpan U_StockTotal { get; set; }
		/// <summary>
		/// Key of the row within the parent's Resources list.
		/// </summary>
		[ReadOnly(true), Key]
		public int U_LineNum { get; set; }
		

		object ICloneable.Clone()
		{
			return (BulkChangeResources)this.MemberwiseClone();
		}
		public BulkChangeResources Clone()
		{
			return (BulkChangeResources)this.MemberwiseClone();
		}
	}
}
