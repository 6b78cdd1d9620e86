/*
 * One specification row of an item, keyed by line number. It records a required business partner
 * code, a specification number and date, a status with its own date, an attachment and remarks.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class ItemIngredientDataSpecifications : AppEngineUdo, ICloneable
    {
        [Required]
        public string U_BPCode { get; set; }
        
        public string U_SpecNum { get; set; }
        
        public DateTime? U_SpecDate { get; set; }
        
        /// <summary>
        /// The status here is a plain string, unlike the enum on IngredientSpecifications, so any
        /// text is accepted and no enum conversion applies.
        /// </summary>
        public string U_Status { get; set; }
        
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
        /// Shallow copy, and with only strings, an int and nullable dates the copy is independent.
        /// </summary>
        public new ItemIngredientDataSpecifications Clone()
        {
            return (ItemIngredientDataSpecifications)MemberwiseClone();
        }

    }
}
