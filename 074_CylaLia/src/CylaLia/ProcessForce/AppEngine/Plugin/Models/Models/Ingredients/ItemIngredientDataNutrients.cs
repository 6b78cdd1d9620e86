/*
 * One nutrient row of an item, keyed by line number, pairing a required nutrient code with an
 * optional numeric value.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class ItemIngredientDataNutrients : AppEngineUdo, ICloneable
    {
        [Required]
        public string U_NutCode { get; set; }
        
        /// <summary>
        /// This is nullable, so an unset value stays null and is kept apart from 0.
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
        /// Shallow copy, and with no mutable references the copy is independent.
        /// </summary>
        public new ItemIngredientDataNutrients Clone()
        {
            return (ItemIngredientDataNutrients)MemberwiseClone();
        }

    }
}
