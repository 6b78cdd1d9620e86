/*
 * Holds one word code line belonging to an OperationInOutProperty, keyed by its read-only
 * U_LineNum. Clone returns a shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationInOutProperty
{
	public class OperationInOutPropertyWords : AppEngineUdo, ICloneable
	{
		public string U_WordCode { get; set; }

		[ReadOnly(true)]
		[Key]
		public int U_LineNum { get; set; }

		object ICloneable.Clone()
		{
			return base.MemberwiseClone();
		}

		public OperationInOutPropertyWords Clone()
		{
			return (OperationInOutPropertyWords)base.MemberwiseClone();
		}
	}
}
