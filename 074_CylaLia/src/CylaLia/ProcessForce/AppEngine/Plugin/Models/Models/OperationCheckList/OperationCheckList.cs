/*
 * Holds one checklist entry keyed by a string Code. It links an operation, a routing, a property
 * and a numeric U_MorEntry and U_RtgOprCode. It keeps two pairs of word code and remarks,
 * U_WordCode/U_Remarks and U_CurrentWordCode/U_CurrentRemarks, plus a value, a checked flag and an
 * employee id. None of its fields are marked read-only, and Clone is shallow.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationCheckList
{
	public class OperationCheckList : AppEngineUdo, ICloneable
	{
		[Key]
		public string Code { get; set; }

		public string Name { get; set; }

		public string U_OprCode { get; set; }

		public string U_RtgCode { get; set; }

		public string U_PrpCode { get; set; }

		public int? U_MorEntry { get; set; }

		public int? U_RtgOprCode { get; set; }

		public string U_WordCode { get; set; }

		public string U_Remarks { get; set; }

		public string U_CurrentWordCode { get; set; }

		public string U_CurrentRemarks { get; set; }

		public double? U_Value { get; set; }

		public YesNoType? U_Checked { get; set; }

		public int? U_EmplID { get; set; }

		object ICloneable.Clone()
		{
			return base.MemberwiseClone();
		}

		public OperationCheckList Clone()
		{
			return (OperationCheckList)base.MemberwiseClone();
		}
	}
}
