/*
 * Describes one resource line of an operation: resource and machine codes, and queue, setup, run
 * and stock times that each have their own RateType. It also holds cycle settings, a project, five
 * OcrCode fields and a contained list of OperationResourceProperties. The line is keyed by
 * U_LineNum, and Clone copies it shallowly, so the clone shares the property list.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation
{
	public class OperationResources : AppEngineUdo, ICloneable
	{
		[ReadOnly(true)]
		public int LogInst { get; set; }

		public string U_RscCode { get; set; }

		/// <summary>
		/// U_RscType is non-nullable and read-only, so it holds the enum's default value until set,
		/// unlike the nullable enums around it.
		/// </summary>
		[ReadOnly(true)]
		public ResourceType U_RscType { get; set; }

		public IssueType? U_IssueType { get; set; }

		public string U_MachineCode { get; set; }

		public string U_OprCode { get; set; }

		/// <summary>
		/// U_IsDefault is a plain string, not YesNoType like the other flags here, so any text is
		/// accepted.
		/// </summary>
		public string U_IsDefault { get; set; }

		/// <summary>
		/// Each time value is nullable and pairs with a RateType below, so null means the value was
		/// not given, which differs from zero.
		/// </summary>
		public Double? U_QueueTime { get; set; }

		public Double? U_SetupTime { get; set; }

		public Double? U_RunTime { get; set; }

		public Double? U_StockTime { get; set; }

		public RateType? U_RunRate { get; set; }

		public RateType? U_StockRate { get; set; }

		public RateType? U_SetupRate { get; set; }

		public RateType? U_QueueRate { get; set; }

		public YesNoType? U_HasCycles { get; set; }

		public Double? U_CycleCap { get; set; }

		public string U_Remarks { get; set; }

		public string U_Project { get; set; }

		public string U_OcrCode { get; set; }

		public string U_OcrCode2 { get; set; }

		public string U_OcrCode3 { get; set; }

		public string U_OcrCode4 { get; set; }

		public string U_OcrCode5 { get; set; }

		[ReadOnly(true)]
		[Key]
		public int U_LineNum { get; set; }

		[Contained]
		public List<OperationResourceProperties> OperationResourceProperties { get; set; }

		object ICloneable.Clone()
		{
			return base.MemberwiseClone();
		}

		public OperationResources Clone()
		{
			return (OperationResources)base.MemberwiseClone();
		}
	}
}
