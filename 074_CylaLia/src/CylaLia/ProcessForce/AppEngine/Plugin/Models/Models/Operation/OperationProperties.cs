/*
 * Describes one property condition line of an operation: a property code, an optional condition
 * type with one or two nullable numeric values, a unit, a word code and remarks. The line is keyed
 * by U_LineNum, and Clone returns a shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation
{
	public class OperationProperties : AppEngineUdo, ICloneable
	{
		[ReadOnly(true)]
		public string U_OprCode { get; set; }

		public string U_PrpCode { get; set; }

		public ConditionType? U_PrpConType { get; set; }

		public Double? U_PrpConValue { get; set; }

		public Double? U_PrpConValueTo { get; set; }

		public string U_UnitOfMeasure { get; set; }

		public string U_WordCode { get; set; }

		public string U_Remarks { get; set; }

		[ReadOnly(true)]
		[Key]
		public int U_LineNum { get; set; }

		object ICloneable.Clone()
		{
			return base.MemberwiseClone();
		}

		public OperationProperties Clone()
		{
			return (OperationProperties)base.MemberwiseClone();
		}
	}
}
