/*
 * Ingredient data for one item, keyed by string Code. It carries a required item code, a revision,
 * a quantity with an alternate unit, a template code, a category, an alternate code, a kcal value,
 * remarks and an intake code. Six contained lists hold the item's allergens, certificates,
 * ingredients, nutrients, classifications and specifications, each an OData containment navigation
 * under this record.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class ItemIngredientData : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }

        [ReadOnly(true)]
        public string Name { get; set; }

        [ReadOnly(true)]
        public int DocEntry { get; set; }

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        [ReadOnly(true)]
        public int UserSign { get; set; }

        public string U_PFVersion { get; set; }

        public string U_PFDBVersion { get; set; }

        [Required]
        public string U_ItemCode { get; set; }

        public string U_Revision { get; set; }

        /// <summary>
        /// U_Quantity and U_KCal are nullable doubles, so an unset value stays null and is kept
        /// apart from 0.
        /// </summary>
        public double? U_Quantity { get; set; }

        public string U_AltUoM { get; set; }

        /// <summary>
        /// U_IgdTmpl is a plain string, and nothing here links it to an IngredientTemplate's Code
        /// or copies that template's rows.
        /// </summary>
        public string U_IgdTmpl { get; set; }

        public string U_Category { get; set; }

        public string U_AltCode { get; set; }

        public double? U_KCal { get; set; }

        public string U_Remarks { get; set; }

        public string U_IntakeCode { get; set; }

        [Contained]
        public List<ItemIngredientDataAllergens> Allergens { get; set; }

        [Contained]
        public List<ItemIngredientDataCertificates> Certificates { get; set; }

        [Contained]
        public List<ItemIngredientDataIngredients> Ingredients { get; set; }

        [Contained]
        public List<ItemIngredientDataNutrients> Nutrients { get; set; }

        [Contained]
        public List<ItemIngredientDataClassifications> Classifications { get; set; }

        [Contained]
        public List<ItemIngredientDataSpecifications> Specifications { get; set; }


        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// The copy is shallow, so all six child lists are shared, and editing a list through the
        /// copy changes the original too.
        /// </summary>
        public new ItemIngredientData Clone()
        {
            return (ItemIngredientData)MemberwiseClone();
        }

    }
}
