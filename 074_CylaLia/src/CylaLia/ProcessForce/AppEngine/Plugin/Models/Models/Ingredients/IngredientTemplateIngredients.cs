/*
 * One template row pairing a required ingredient code with an optional numeric value, keyed by
 * line number.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class IngredientTemplateIngredients : AppEngineUdo, ICloneable
    {
        [Required]
        public string U_IgdCode { get; set; }
        
        /// <summary>
        /// This is nullable, so a value left unset stays distinct from 0.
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
        /// Shallow copy, and with only a string, an int and a nullable double the copy is
        /// independent.
        /// </summary>
        public new IngredientTemplateIngredients Clone()
        {
            return (IngredientTemplateIngredients)MemberwiseClone();
        }

    }
}
