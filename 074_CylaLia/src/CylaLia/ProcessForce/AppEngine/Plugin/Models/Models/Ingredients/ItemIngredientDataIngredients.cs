/*
 * One ingredient row of an item, keyed by line number, with a required ingredient code, an
 * optional IngredientCondition and an optional numeric value.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class ItemIngredientDataIngredients : AppEngineUdo, ICloneable
    {
        [Required]
        public string U_IgdCode { get; set; }
        
        public Enums.IngredientCondition? U_Condition { get; set; }
        
        /// <summary>
        /// The condition and the value are independent nullables, and nothing here requires a value
        /// when a condition is set.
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
        public new ItemIngredientDataIngredients Clone()
        {
            return (ItemIngredientDataIngredients)MemberwiseClone();
        }

    }
}
