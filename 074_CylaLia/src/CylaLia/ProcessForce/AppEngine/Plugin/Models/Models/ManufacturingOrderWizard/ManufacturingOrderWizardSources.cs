/*
 * Describes one source row of the manufacturing order wizard, keyed by U_LineNum. It holds the
 * base document by type, key, identifier and line, a parent code, card, warehouse and item codes
 * with their names, revision, base and selected inventory quantities, unit, due date and time,
 * line status, project and classification.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;





namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard
{
    public class ManufacturingOrderWizardSources : AppEngineUdo, ICloneable
    {


        public string U_BaseType { get; set; }


        public string U_BaseKey { get; set; }


        public string U_BaseDocIdentifier { get; set; }


        public int? U_BaseLineNum { get; set; }


        public string U_ParentRcmCode { get; set; }


        public string U_CardCode { get; set; }


        public string U_CardName { get; set; }


        public string U_WhsCode { get; set; }


        public string U_WhsName { get; set; }


        public string U_ItemCode { get; set; }


        public string U_ItemName { get; set; }


        public string U_Revision { get; set; }


        /// <summary>
        /// U_BaseInventoryQty and U_SelectedInvQty are separate nullable doubles, each null until
        /// assigned.
        /// </summary>
        public double? U_BaseInventoryQty { get; set; }


        public double? U_SelectedInvQty { get; set; }


        public string U_InventoryUoM { get; set; }


        public DateTime? U_DueDate { get; set; }


        public DateTime? U_DueTime { get; set; }


        public MORWizardSourceLineStatus? U_LineStatus { get; set; }


        public string U_Project { get; set; }


        public string U_Classification { get; set; }

		[ReadOnly(true)]
		[Key]

		 
		public int U_LineNum { get; set; } 

		#region IClonable

		object ICloneable.Clone()
		{
			return this.MemberwiseClone();
		}

		public ManufacturingOrderWizardSources Clone()
		{
			// The cast holds because MemberwiseClone returns an object of this instance's runtime
			// type. The copy is shallow.
			return (ManufacturingOrderWizardSources)this.MemberwiseClone();
		}
		#endregion


	}
}
