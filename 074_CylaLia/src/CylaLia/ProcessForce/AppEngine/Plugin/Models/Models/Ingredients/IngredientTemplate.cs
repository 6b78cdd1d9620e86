/*
 * An ingredient template keyed by string Code, with a required U_Code, a name, remarks, and two
 * contained lists of ingredient and nutrient values.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class IngredientTemplate : AppEngineUdo, ICloneable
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
        
        /// <summary>
        /// Required blocks a null, empty or whitespace-only U_Code during validation, while Code
        /// remains a separate key.
        /// </summary>
        [Required]
        public string U_Code { get; set; }

        public string U_Name { get; set; }

        public string U_Remarks { get; set; }

        /// <summary>
        /// Both lists are OData containment navigations owned by the template, and they have no
        /// initializer, so they start as null.
        /// </summary>
        [Contained]
        public List<IngredientTemplateIngredients> Ingredients { get; set; }

        [Contained]
        public List<IngredientTemplateNutrients> Nutrients { get; set; }
        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// The copy is shallow, so both lists are shared with the original.
        /// </summary>
        public new IngredientTemplate Clone()
        {
            return (IngredientTemplate)MemberwiseClone();
        }

    }
}
