/*
 * One child line linking an allergen code to its parent row. Lines are keyed by U_LineNum rather
 * than by a code.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class IngredientAllergens : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
		/// <summary>
		/// Required makes validation fail when the code is null, empty or only whitespace.
		/// </summary>
		[Required]public string U_AlgCode { get; set; } // Code
        [ReadOnly(true)]
        [Key]
		public int U_LineNum { get; set; } // LineNum #
		
		                                        
		/// <summary>
		/// MemberwiseClone makes a shallow copy, so the clone is a separate object with equal field
		/// values.
		/// </summary>
		object ICloneable.Clone() { return (IngredientAllergens)this.MemberwiseClone(); }
		public IngredientAllergens Clone() { return (IngredientAllergens)this.MemberwiseClone(); }
    }
}
