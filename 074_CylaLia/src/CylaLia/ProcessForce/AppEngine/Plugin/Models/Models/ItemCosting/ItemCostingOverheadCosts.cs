/*
 * Holds one overhead cost line for item costing. It records a warehouse, an overhead code and
 * name, nullable type and subtype enums, and a nullable value, and is keyed by U_LineNum.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting
{
    public class ItemCostingOverheadCosts : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
		public string U_WhsCode { get; set; } // Warehouse
		public string U_OverheadTypeCode { get; set; } // Overhead Code
		public string U_OverheadTypeName { get; set; } // Overhead Name
		/// <summary>
		/// The Enums prefix resolves to the Models.Enums namespace; null means the type is unset.
		/// </summary>
		public Nullable<Enums.OverheadTypeItemCosting> U_OverheadType { get; set; } // Overhead Type
		public Nullable<Enums.OverheadSubtype> U_OverheadSubtype { get; set; } // Overhead Item Sub
		/// <summary>
		/// A nullable double, so a missing value is null rather than zero.
		/// </summary>
		public Nullable<double> U_Value { get; set; } // Value
		                                         
        [ReadOnly(true)]
        [Key]
		public int U_LineNum { get; set; } // LineNum #
		
		                                        
		object ICloneable.Clone() { return (ItemCostingOverheadCosts)this.MemberwiseClone(); }
		/// <summary>
		/// Shallow copy via MemberwiseClone.
		/// </summary>
		public ItemCostingOverheadCosts Clone() { return (ItemCostingOverheadCosts)this.MemberwiseClone(); }
    }
}
