/*
 * Describes one material row of a maintenance order, keyed by U_LineNum. It holds item, revision,
 * quantities, unit, warehouse, issue type, hours, and safety and lock flags.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;





namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder
{
    public class Material : AppEngineUdo, ICloneable
    {


        public string U_ItemCode { get; set; }

		[ReadOnly(true)]

		public string U_ItemName { get; set; } 


        public string U_RevisionCode { get; set; }


        public string U_MICode { get; set; }

		[ReadOnly(true)]
		
		public string U_MIName { get; set; } 

		[ReadOnly(true)]
		
		public string U_SerialNo { get; set; }


        public string U_EquipmentCard { get; set; }


        /// <summary>
        /// U_Quantity is a writable double?, while U_ActualQty below is a read-only non-nullable
        /// double. An actual quantity that was never set therefore reads 0, not null.
        /// </summary>
        public double? U_Quantity { get; set; }

		[ReadOnly(true)]

		public double U_ActualQty { get; set; } 

		[ReadOnly(true)]
		
		public string U_UoM { get; set; }


        public string U_WhsCode { get; set; }


        public string U_IssueType { get; set; }


        public double? U_Hours { get; set; }


        public double? U_TotalHours { get; set; }


        public YesNoType? U_Safety { get; set; }


        public YesNoType? U_Locked { get; set; }

		[ReadOnly(true)]
		[Key]

		 
		public int U_LineNum { get; set; } 

		#region IClonable

		object ICloneable.Clone()
		{
			return this.MemberwiseClone();
		}

		public Material Clone()
		{
			// MemberwiseClone copies every field shallowly. The properties declared here are
			// strings and value types, so the copy's values can be reassigned without touching the
			// original.
			return (Material)this.MemberwiseClone();
		}
		#endregion


	}
}
