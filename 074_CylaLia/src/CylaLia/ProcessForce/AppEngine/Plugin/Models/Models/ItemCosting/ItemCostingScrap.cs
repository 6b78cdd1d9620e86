using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting
{
    /// <summary>
    /// Scrap line of an item costing. Each cost appears as an amount, a percentage and a percentage
    /// value. All are nullable, so an unset figure reads as null, not 0.
    /// </summary>
    public class ItemCostingScrap : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
		public string U_Use { get; set; } // Use
		public string U_WhsCode { get; set; } // Warehouse
		public Nullable<int> U_SequenceNo { get; set; } // Sequence No.
		public string U_ItemCode { get; set; } // Item No.
		public string U_Type { get; set; } // Item Type
		public string U_PriceList { get; set; } // Price List
		/// <summary>
		/// Null here means no fallback was supplied. Do not read it as a fallback of zero.
		/// </summary>
		public Nullable<double> U_WhenZero { get; set; } // When Zero
		public Nullable<double> U_ItemCost { get; set; } // Item Cost
		/// <summary>
		/// The percentage and its derived value are stored separately. Nothing in this class keeps
		/// them consistent when one changes.
		/// </summary>
		public Nullable<double> U_ItemCostPrct { get; set; } // Item Cost as %
		public Nullable<double> U_ItemCostPrctValue { get; set; } // Item Cost as % Value
		public Nullable<double> U_RscCost { get; set; } // Resource Cost
		public Nullable<double> U_RscCostPrct { get; set; } // Resource Cost as %
		public Nullable<double> U_RscCostPrctValue { get; set; } // Resource Cost as % Value
		public Nullable<double> U_FixOH { get; set; } // FixOH 
		public Nullable<double> U_FixOHPrct { get; set; } // FixOH as %
		public Nullable<double> U_FixOHPrctValue { get; set; } // FixOH as % Value
		public Nullable<double> U_VarOH { get; set; } // VarOH 
		public Nullable<double> U_VarOHPrct { get; set; } // VarOH as %
		public Nullable<double> U_VarOHPrctValue { get; set; } // VarOH as % Value
		public string U_Remarks { get; set; } // Remarks
        [ReadOnly(true)]
        [Key]
		public int U_LineNum { get; set; } // LineNum #
		
		                                        
		/// <summary>
		/// Shallow copy. All fields are immutable strings or nullable values.
		/// </summary>
		object ICloneable.Clone() { return (ItemCostingScrap)this.MemberwiseClone(); }
		public ItemCostingScrap Clone() { return (ItemCostingScrap)this.MemberwiseClone(); }
    }
}
