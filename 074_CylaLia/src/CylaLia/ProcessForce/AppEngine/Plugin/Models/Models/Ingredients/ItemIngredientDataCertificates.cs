/*
 * One certificate row of an item, keyed by line number. It holds a required business partner code,
 * a certificate number and date, a status with its own date, an attachment, remarks and a class
 * code.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class ItemIngredientDataCertificates : AppEngineUdo, ICloneable
    {
        [Required]
        public string U_BPCode { get; set; }
        
        public string U_CertNum { get; set; }
        
        public DateTime? U_CertDate { get; set; }
        
        /// <summary>
        /// The status is a nullable IngredientClasificationStatus value, so an unset status reads
        /// as null.
        /// </summary>
        public Enums.IngredientClasificationStatus? U_Status { get; set; }
        
        public DateTime? U_StatDate { get; set; }

        public string U_Attachment { get; set; }
        
        public string U_Remarks { get; set; }
        
        public string U_ClassCode { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }
        
        /// <summary>
        /// Shallow copy, and with only strings, an int and nullable values the copy shares no
        /// mutable state.
        /// </summary>
        public new ItemIngredientDataCertificates Clone()
        {
            return (ItemIngredientDataCertificates)MemberwiseClone();
        }

    }
}
