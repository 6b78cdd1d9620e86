/*
 * One specification row of an ingredient, keyed by line number. It records a business partner
 * code, a specification number and date, an optional status with its own date, an attachment
 * reference and remarks.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class IngredientSpecifications : AppEngineUdo, ICloneable
    {
        public string U_BPCode { get; set; }
        
        public string U_SpecNum { get; set; }
        
        public DateTime? U_SpecDate { get; set; }
        
        /// <summary>
        /// This is a nullable enum, so a row without a status stays null instead of taking the
        /// enum's default.
        /// </summary>
        public Enums.IngredientSpecificationStatus? U_Status { get; set; }
        
        public DateTime? U_StatDate { get; set; }
        
        public string U_Attachment { get; set; }
        
        public string U_Remarks { get; set; }
        
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }
        
        /// <summary>
        /// Shallow copy, and with only strings, ints and nullable values the copy is independent.
        /// </summary>
        public new IngredientSpecifications Clone()
        {
            return (IngredientSpecifications)MemberwiseClone();
        }

    }
}
