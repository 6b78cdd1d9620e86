/*
 * Describes one relation row of the manufacturing order wizard, keyed by U_LineNum. It connects
 * from and to line numbers and carries item, revision, quantity and relation type.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;





namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard
{
    public class ManufacturingOrderWizardOrdersRelations : AppEngineUdo, ICloneable
    {


        /// <summary>
        /// The line references are nullable ints, so a missing reference reads null rather than 0.
        /// </summary>
        public int? U_FromLineNum { get; set; }


        public int? U_ToLineNum { get; set; }


        public int? U_ToMORLineNum { get; set; }


        public string U_ToLineType { get; set; }


        public string U_ItemCode { get; set; }


        public string U_Revision { get; set; }


        public double? U_Quantity { get; set; }


        public MORWizardRelationType? U_RelationType { get; set; }

		[ReadOnly(true)]
		[Key]

		 
		public int U_LineNum { get; set; } 

		#region IClonable

		object ICloneable.Clone()
		{
			return this.MemberwiseClone();
		}

		public ManufacturingOrderWizardOrdersRelations Clone()
		{
			return (ManufacturingOrderWizardOrdersRelations)this.MemberwiseClone();
		}
		#endregion


	}
}
