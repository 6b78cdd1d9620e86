/*
 * Describes one RcmsLinks row under a wizard order row, keyed by U_LineNum, holding a code, a base
 * line number and a quantity.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;





namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard
{
    public class ManufacturingOrderWizardRcmsLinks : AppEngineUdo, ICloneable
    {


        public string U_OrderRcmCode { get; set; }


        public int? U_BaseLineNum { get; set; }


        public double? U_Qty { get; set; }

		[ReadOnly(true)]
		[Key]

		 
		public int U_LineNum { get; set; }

		/// <summary>
		/// Declaring this empty constructor keeps a public parameterless constructor available even
		/// if other constructors are added.
		/// </summary>
		public ManufacturingOrderWizardRcmsLinks()
		{
		}

		#region IClonable

		object ICloneable.Clone()
		{
			return this.MemberwiseClone();
		}

		public ManufacturingOrderWizardRcmsLinks Clone()
		{
			return (ManufacturingOrderWizardRcmsLinks)this.MemberwiseClone();
		}
		#endregion


	}
}
