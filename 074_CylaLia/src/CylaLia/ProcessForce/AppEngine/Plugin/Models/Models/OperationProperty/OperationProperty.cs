/*
 * Holds one operation property master record keyed by a string Code, with a required U_OprPrpCode,
 * an optional name and remarks, and a contained Words list. It matches OperationInOutProperty
 * field for field, except that its own fields carry the U_OprPrp prefix.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationProperty
{
	public class OperationProperty : AppEngineUdo, ICloneable
	{
		[ReadOnly(true)]
		[Key]
		public string Code { get; set; }

		[ReadOnly(true)]
		public string Name { get; set; }

		[ReadOnly(true)]
		public int DocEntry { get; set; }

		[ReadOnly(true)]
		public string Object { get; set; }

		[ReadOnly(true)]
		public int LogInst { get; set; }

		[ReadOnly(true)]
		public int UserSign { get; set; }

		[Required]
		public string U_OprPrpCode { get; set; }

		public string U_OprPrpName { get; set; }

		public string U_OprPrpRemarks { get; set; }

		[Contained]
		public List<OperationPropertyWords> Words { get; set; }

		object ICloneable.Clone()
		{
			return base.MemberwiseClone();
		}

		public OperationProperty Clone()
		{
			return (OperationProperty)base.MemberwiseClone();
		}
	}
}
