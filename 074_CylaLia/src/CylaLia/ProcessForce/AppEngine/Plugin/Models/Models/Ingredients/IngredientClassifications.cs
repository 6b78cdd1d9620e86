/*
 * One child line assigning a classification code to its parent row. It is keyed by U_LineNum, and
 * U_ClassCode is required.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class IngredientClassifications : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
		/// <summary>
		/// Required makes validation fail for null, empty or whitespace-only codes.
		/// </summary>
		[Required]public string U_ClassCode { get; set; } // Code
        [ReadOnly(true)]
        [Key]
		public int U_LineNum { get; set; } // LineNum #
		
		                                        
		object ICloneable.Clone() { return (IngredientClassifications)this.MemberwiseClone(); }
		/// <summary>
		/// Shallow copy via MemberwiseClone, returned with the concrete type.
		/// </summary>
		public IngredientClassifications Clone() { return (IngredientClassifications)this.MemberwiseClone(); }
    }
}
