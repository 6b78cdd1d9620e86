/*
 * An ingredient master record keyed by string Code. It has a required U_Code, an alternate code, a
 * description, a category, a unit of measure and remarks. Four contained lists hold allergens,
 * classifications, certificates and specifications.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class IngredientMasterData : AppEngineUdo, ICloneable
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
        /// Required rejects null and, with default settings, empty or whitespace-only strings.
        /// </summary>
        [Required]
        public string U_Code { get; set; }

        public string U_AltCode { get; set; }

        public string U_Desc { get; set; }

        public string U_Category { get; set; }

        public string U_UoM { get; set; }

        public string U_Remarks { get; set; }

        /// <summary>
        /// Contained makes each list an OData containment navigation, so its rows belong to this
        /// ingredient and are reached through it, and each list stays null until assigned.
        /// </summary>
        [Contained]
        public List<IngredientAllergens> Allergens { get; set; }

        [Contained]
        public List<IngredientClassifications> Classifications { get; set; }

        [Contained]
        public List<IngredientCertificates> Certificates { get; set; }

        [Contained]
        public List<IngredientSpecifications> Specifications { get; set; }
        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// The copy is shallow, so all four child lists are shared with the original.
        /// </summary>
        public new IngredientMasterData Clone()
        {
            return (IngredientMasterData)MemberwiseClone();
        }

    }
}
