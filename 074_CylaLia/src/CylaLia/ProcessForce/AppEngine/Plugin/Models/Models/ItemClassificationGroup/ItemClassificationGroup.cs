/*
 * Holds one item classification group record keyed by Code. It has the read-only system columns
 * and editable group code, name and description, with only the group code required.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemClassificationGroup
{
    public class ItemClassificationGroup : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
        /// <summary>
        /// The key is flagged ReadOnly for binding and UI, not against assignment in code.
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
		/// Required rejects null, empty or whitespace-only values when validated.
		/// </summary>
		[Required]public string U_GrpCode { get; set; } // Classification Group Code
		public string U_GrpName { get; set; } // Classification Group Name
		public string U_GrpDescription { get; set; } // Classification Group Description
		                                        
		object ICloneable.Clone() { return (ItemClassificationGroup)this.MemberwiseClone(); }
		/// <summary>
		/// Returns a shallow MemberwiseClone typed as ItemClassificationGroup.
		/// </summary>
		public ItemClassificationGroup Clone() { return (ItemClassificationGroup)this.MemberwiseClone(); }
    }
}
