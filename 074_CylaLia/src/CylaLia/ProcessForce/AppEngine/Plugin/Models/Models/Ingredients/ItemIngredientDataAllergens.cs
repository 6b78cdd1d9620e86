/*
 * One allergen row of an item, keyed by line number, with a required allergen code and an optional
 * YesNoType flag, U_CrossCtmn.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class ItemIngredientDataAllergens : AppEngineUdo, ICloneable
    {
        [Required]
        public string U_AlgCode { get; set; }
        
        /// <summary>
        /// This is nullable, so an unanswered flag stays null rather than taking the enum's
        /// default.
        /// </summary>
        public Enums.YesNoType? U_CrossCtmn { get; set; }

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
        public new ItemIngredientDataAllergens Clone()
        {
            return (ItemIngredientDataAllergens)MemberwiseClone();
        }

    }
}
