/*
 * Holds one inspector group record keyed by Code. It has the read-only system columns and editable
 * group code, name and remarks, with only the group code required.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectorGroup
{
    public class InspectorGroup : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
        /// <summary>
        /// A string key flagged ReadOnly for binding and UI.
        /// </summary>
        [ReadOnly(true)]
        [Key]
		public string Code { get; set; } // Code

        [ReadOnly(true)]
		public string Name { get; set; } // Name
                                      
        [ReadOnly(true)]
		public int DocEntry { get; set; } // DocEntry

        [ReadOnly(true)]
		public string Object { get; set; } // Object

        [ReadOnly(true)]
		public int LogInst { get; set; } // LogInst

        [ReadOnly(true)]
		public int UserSign { get; set; } // UserSign
		
		/// <summary>
		/// Required makes validation fail for null, empty or whitespace-only values.
		/// </summary>
		[Required]public string U_InsGrpCode { get; set; } // Inspector Group Code
		public string U_InsGrpName { get; set; } // Inspector Group Name
		public string U_InsGrpRemarks { get; set; } // Remarks
		                                        
		object ICloneable.Clone() { return (InspectorGroup)this.MemberwiseClone(); }
		/// <summary>
		/// Returns a shallow copy with the same values; no reference-type members other than
		/// strings.
		/// </summary>
		public InspectorGroup Clone() { return (InspectorGroup)this.MemberwiseClone(); }
    }
}
