using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemCosting
{
    /// <summary>
    /// Rolled-cost precision line. Every cost column is a string rather than a number, so callers
    /// must parse it and handle null or empty text themselves.
    /// </summary>
    public class ItemCostingRolledCostPrecision : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
		public string U_Use { get; set; } // Use
		public string U_RtgCode { get; set; } // Routing
		public string U_WhsCode { get; set; } // Warehouse
		/// <summary>
		/// The ATL, LL, CA and TC column groups each repeat the same five parts: material,
		/// resources, fixed OH, variable OH and total. Keep the five in step when adding or
		/// renaming a column.
		/// </summary>
		public string U_ATLMaterial { get; set; } // ATL Material
		public string U_ATLResources { get; set; } // ATL Resources
		public string U_ATLFixOH { get; set; } // ATL Fixed OH 
		public string U_ATLVarOH { get; set; } // ATL Variable OH 
		public string U_ATLTotal { get; set; } // ATL Total
		public string U_LLMaterial { get; set; } // LL Material
		public string U_LLResources { get; set; } // LL Resources
		public string U_LLFixOH { get; set; } // LL Fixed OH 
		public string U_LLVarOH { get; set; } // LL Variable OH 
		public string U_LLTotal { get; set; } // LL Total
		public string U_CAMaterial { get; set; } // CA Material
		public string U_CAResources { get; set; } // CA Resources
		public string U_CAFixOH { get; set; } // CA Fixed OH 
		public string U_CAVarOH { get; set; } // CA Variable OH 
		public string U_CATotal { get; set; } // CA Total
		public string U_TCMaterial { get; set; } // Std Material
		public string U_TCResources { get; set; } // Std Resources
		public string U_TCFixOH { get; set; } // Std Fixed OH 
		public string U_TCVarOH { get; set; } // Std Variable OH 
		public string U_TCTotal { get; set; } // Std Total
        /// <summary>
        /// U_LineNum is the OData key and is marked ReadOnly, so clients are not expected to assign
        /// it.
        /// </summary>
        [ReadOnly(true)]
        [Key]
		public int U_LineNum { get; set; } // LineNum #
		
		                                        
		/// <summary>
		/// Shallow copy. It is sufficient only because every member is a string or an int.
		/// </summary>
		object ICloneable.Clone() { return (ItemCostingRolledCostPrecision)this.MemberwiseClone(); }
		public ItemCostingRolledCostPrecision Clone() { return (ItemCostingRolledCostPrecision)this.MemberwiseClone(); }
    }
}
