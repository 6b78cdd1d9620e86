/*
 * Holds one line of an inventory register. It has a required item code, optional batch, quantity,
 * location and warehouse, and is keyed by U_LineNum.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InventoryRegister
{
    public class InventoryRegisterLines : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
		/// <summary>
		/// Required rejects null, empty or whitespace-only item codes on validation.
		/// </summary>
		[Required]public string U_ItemCode { get; set; } // Item Code
		public string U_Batch { get; set; } // Batch No
		/// <summary>
		/// A nullable double; null means no quantity was given.
		/// </summary>
		public Nullable<double> U_Quantity { get; set; } // Quantity
		public string U_LplCode { get; set; } // Location
		public string U_WhsCode { get; set; } // Warehouse
        [ReadOnly(true)]
        [Key]
		public int U_LineNum { get; set; } // LineNum #
		
		                                        
		object ICloneable.Clone() { return (InventoryRegisterLines)this.MemberwiseClone(); }
		/// <summary>
		/// Shallow copy of the line; it does not refer back to any parent register.
		/// </summary>
		public InventoryRegisterLines Clone() { return (InventoryRegisterLines)this.MemberwiseClone(); }
    }
}
