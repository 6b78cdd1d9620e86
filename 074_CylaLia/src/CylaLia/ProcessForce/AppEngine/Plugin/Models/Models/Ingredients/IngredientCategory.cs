/*
 * Holds one ingredient category record. Its layout matches Allergen's: a read-only Code key,
 * read-only system columns, and editable U_ columns of which only U_Code is required for
 * validation.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class IngredientCategory : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
        /// <summary>
        /// The key is a string and is marked read-only for UI binding, so editors show it but are
        /// not meant to change it.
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
		/// <summary>
		/// Required rejects null, empty and whitespace-only values when the model is validated.
		/// </summary>
		[Required]public string U_Code { get; set; } // Code
		public string U_Name { get; set; } // Name
		public string U_Remarks { get; set; } // Remarks
		                                        
		object ICloneable.Clone() { return (IngredientCategory)this.MemberwiseClone(); }
		/// <summary>
		/// Returns a shallow copy. Because every property here is a string or a number, the copy
		/// shares no mutable state with the source.
		/// </summary>
		public IngredientCategory Clone() { return (IngredientCategory)this.MemberwiseClone(); }
    }
}
