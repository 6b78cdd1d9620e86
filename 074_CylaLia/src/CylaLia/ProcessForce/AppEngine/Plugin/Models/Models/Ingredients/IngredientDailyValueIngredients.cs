/*
 * Holds one daily-value line. It ties an ingredient code to a nullable daily value and its unit of
 * measure, and is keyed by U_LineNum.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class IngredientDailyValueIngredients : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		/// <summary>
		/// Only Object and LogInst appear here as read-only system columns; there is no Code or
		/// DocEntry.
		/// </summary>
		[ReadOnly(true)]
		public string Object { get; set; } // Object
		[ReadOnly(true)]
		public int LogInst { get; set; } // LogInst
		public string U_IdgCode { get; set; } // Ingredient Code
		/// <summary>
		/// Null means no value was entered, as distinct from a daily value of zero.
		/// </summary>
		public Nullable<double> U_DailyValue { get; set; } // Daily Value
		public string U_Uom { get; set; } // UoM
		public string U_Remarks { get; set; } // Remarks
        /// <summary>
        /// U_LineNum is the only key of this line.
        /// </summary>
        [ReadOnly(true)]
        [Key]
		public int U_LineNum { get; set; } // LineNum #
		
		                                        
		object ICloneable.Clone() { return (IngredientDailyValueIngredients)this.MemberwiseClone(); }
		public IngredientDailyValueIngredients Clone() { return (IngredientDailyValueIngredients)this.MemberwiseClone(); }
    }
}
