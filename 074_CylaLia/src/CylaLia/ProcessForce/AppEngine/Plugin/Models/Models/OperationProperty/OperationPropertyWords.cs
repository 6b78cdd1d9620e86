/*
 * Holds one word code line of an OperationProperty, keyed by read-only U_LineNum, with the same
 * shape as OperationInOutPropertyWords. Clone returns a shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationProperty
{
	public class OperationPropertyWords : AppEngineUdo, ICloneable
	{
		public string U_WordCode { get; set; }

		[ReadOnly(true)]
		[Key]
		public int U_LineNum { get; set; }

		object ICloneable.Clone()
		{
			return base.MemberwiseClone();
		}

		public OperationPropertyWords Clone()
		{
			return (OperationPropertyWords)base.MemberwiseClone();
		}
	}
}
