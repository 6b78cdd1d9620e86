/*
 * A daily value master record keyed by string Code, with its own U_Code, name and remarks, and a
 * contained Ingredients list reached through this record as an OData containment navigation.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class IngredientDailyValueMasterData: AppEngineUdo , ICloneable
    {
        /// <summary>
        /// Code is the OData key, while U_Code is a separate field, and nothing here keeps the two
        /// equal.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }
        
        [ReadOnly(true)]
        public string Name { get; set; }
        
        /// <summary>
        /// These system fields are read-only only as metadata, since their setters stay public.
        /// </summary>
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
        
        public string U_Code { get; set; }
        
        public string U_Name { get; set; }
        
        public string U_Remarks { get; set; }
        
        [Contained]
        public List<IngredientDailyValueIngredients> Ingredients { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }
        
        /// <summary>
        /// The copy is shallow, so Ingredients is the same list in both objects, and a deep copy
        /// would have to clone that list separately.
        /// </summary>
        public new IngredientDailyValueMasterData Clone()
        {
            return (IngredientDailyValueMasterData)MemberwiseClone();
        }

    }
}
