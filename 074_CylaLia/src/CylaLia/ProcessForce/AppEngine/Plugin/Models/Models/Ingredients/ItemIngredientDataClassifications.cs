/*
 * One classification row of an item, keyed by line number, holding only a required class code.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class ItemIngredientDataClassifications : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// Required rejects null, empty and whitespace-only class codes.
        /// </summary>
        [Required]
        public string U_ClassCode { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Shallow copy, and with one string and one int the copy is independent.
        /// </summary>
        public new ItemIngredientDataClassifications Clone()
        {
            return (ItemIngredientDataClassifications)MemberwiseClone();
        }

    }
}
