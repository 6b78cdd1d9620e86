/*
 * Describes one allergen master record as an AppEngineUdo subclass. Code is the key, the system
 * columns are flagged read-only, and the U_ columns carry the editable data, with U_Code required.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class Allergen : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
        /// <summary>
        /// ReadOnly only tells component-model consumers such as grids or binders not to edit the
        /// value. Code can still assign it through the public setter.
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
		
		public string U_PFVersion { get; set; } // PF Version
		public string U_PFDBVersion { get; set; } // PF DB Version
		[Required]public string U_Code { get; set; } // Code
		public string U_Name { get; set; } // Name
		public string U_Remarks { get; set; } // Remarks
		                                        
		object ICloneable.Clone() { return (Allergen)this.MemberwiseClone(); }
		/// <summary>
		/// The typed Clone and the ICloneable one both return a shallow MemberwiseClone, a new
		/// Allergen holding the same property values.
		/// </summary>
		public Allergen Clone() { return (Allergen)this.MemberwiseClone(); }
    }
}
