/*
 * Holds one OperationInOutProperty master record keyed by a string Code, with a required property
 * code, an optional name and remarks, and a contained list of word entries. The fields Code, Name,
 * DocEntry, Object, LogInst and UserSign are marked read-only. Clone is shallow, so the clone and
 * the original share one Words list.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationInOutProperty
{
	public class OperationInOutProperty : AppEngineUdo, ICloneable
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
		public string U_PrpCode { get; set; }

		public string U_PrpName { get; set; }

		public string U_Remarks { get; set; }

		[Contained]
		public List<OperationInOutPropertyWords> Words { get; set; }

		object ICloneable.Clone()
		{
			return base.MemberwiseClone();
		}

		public OperationInOutProperty Clone()
		{
			return (OperationInOutProperty)base.MemberwiseClone();
		}
	}
}
