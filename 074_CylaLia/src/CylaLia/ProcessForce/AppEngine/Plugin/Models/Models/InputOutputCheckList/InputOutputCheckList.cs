using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InputOutputCheckList
{
    /// <summary>
    /// Holds one checklist entry linked to routing, operation and resource codes. It records
    /// expected and current text and remarks, a quantity, a checked flag, an employee and an item,
    /// and is keyed by Code.
    /// </summary>
    public class InputOutputCheckList : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
        /// <summary>
        /// Unlike the other code-keyed models here, Code carries no ReadOnly attribute, so bound
        /// editors treat it as editable.
        /// </summary>
        [Key]
		public string Code { get; set; } // Code
		
		public string Name { get; set; } // Name
		public string U_RscCode { get; set; } // Resource
		public string U_OprCode { get; set; } // Operation
		public string U_RtgCode { get; set; } // Routing
		public string U_PrpCode { get; set; } // Prop
		/// <summary>
		/// A nullable int, unlike the string codes around it. Null means no link is set.
		/// </summary>
		public Nullable<int> U_MorEntry { get; set; } // Operation
		public Nullable<int> U_RtgOprCode { get; set; } // RtgOprCode
		public Nullable<int> U_RtopRscCode { get; set; } // RtopRscCode
		public string U_WordCode { get; set; } // Predefined Text
		public string U_Remarks { get; set; } // Remarks
		/// <summary>
		/// Paired with U_WordCode: the plain field and the Current field are kept as separate
		/// properties.
		/// </summary>
		public string U_CurrentWordCode { get; set; } // Current Predefined Text
		public string U_CurrentRemarks { get; set; } // Current Remarks
		public Nullable<double> U_Value { get; set; } // Quantity

		/// <summary>
		/// A nullable YesNoType, so the entry can be Yes, No or not yet set.
		/// </summary>
		public Nullable<YesNoType> U_Checked { get; set; } // Checked
		public Nullable<int> U_EmplID { get; set; } // Employee ID
		public string U_ItemCode { get; set; } // Material
		public string U_Direction { get; set; } // Check Type
		                                        
		object ICloneable.Clone() { return (InputOutputCheckList)this.MemberwiseClone(); }
		/// <summary>
		/// Shallow copy; all members are strings or nullable value types.
		/// </summary>
		public InputOutputCheckList Clone() { return (InputOutputCheckList)this.MemberwiseClone(); }
    }
}
