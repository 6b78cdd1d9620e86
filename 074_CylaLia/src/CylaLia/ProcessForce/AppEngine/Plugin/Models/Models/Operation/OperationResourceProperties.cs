/*
 * Describes one property condition line under an operation resource. It has the same condition
 * fields as OperationProperties but carries no U_OprCode field of its own.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation
{
	public class OperationResourceProperties : AppEngineUdo, ICloneable
	{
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

		public OperationResourceProperties Clone()
		{
			return (OperationResourceProperties)base.MemberwiseClone();
		}
	}
}
