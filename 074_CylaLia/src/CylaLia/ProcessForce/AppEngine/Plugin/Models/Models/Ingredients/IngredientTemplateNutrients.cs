/*
 * One template row pairing a required nutrient code with an optional numeric value, keyed by line
 * number.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class IngredientTemplateNutrients : AppEngineUdo, ICloneable
    {
        [Required]
        public string U_NutCode { get; set; }
        
        /// <summary>
        /// This is nullable, so an unset value stays distinct from 0.
        /// </summary>
        public double? U_Value { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }
        
        /// <summary>
        /// Shallow copy, and since it holds no mutable references the copy is independent.
        /// </summary>
        public new IngredientTemplateNutrients Clone()
        {
            return (IngredientTemplateNutrients)MemberwiseClone();
        }

    }
}
