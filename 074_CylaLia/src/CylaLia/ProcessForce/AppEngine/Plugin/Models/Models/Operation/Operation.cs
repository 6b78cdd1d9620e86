/*
 * Holds one operation record with a required operation code, optional flags, remarks and a test
 * protocol number. It also has two child collections, OperationProperties and OperationResources,
 * which OData treats as contained under the operation. Clone makes a shallow copy, so the copy and
 * the original share the same child lists.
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
	public class Operation : AppEngineUdo, ICloneable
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

		/// <summary>
		/// [Required] makes data-annotation validation reject a null or empty U_OprCode.
		/// </summary>
		[Required]
		public string U_OprCode { get; set; }

		public string U_OprName { get; set; }

		public string U_Remarks { get; set; }

		public string U_TestProtocolNo { get; set; }

		public YesNoType? U_QCActive { get; set; }

		public YesNoType? U_Rounding { get; set; }

		public YesNoType? U_ForceExecOrder { get; set; }

		public YesNoType? U_IgnoreYield { get; set; }

		/// <summary>
		/// [Contained] marks this list as an OData containment navigation, so its entries are
		/// reached through the parent operation.
		/// </summary>
		[Contained]
		public List<OperationProperties> OperationProperties { get; set; }

		[Contained]
		public List<OperationResources> OperationResources { get; set; }

		object ICloneable.Clone()
		{
			return base.MemberwiseClone();
		}

		public Operation Clone()
		{
			return (Operation)base.MemberwiseClone();
		}
	}
}
