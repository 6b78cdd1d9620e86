/*
 * Holds one certificate line of an ingredient. It records the supplier, the certificate number and
 * date, a status with its own date, an attachment reference and a classification code, and is
 * keyed by U_LineNum.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class IngredientCertificates : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
		public string U_BPCode { get; set; } // Supplier code
		public string U_CertNum { get; set; } // Certificate number
		/// <summary>
		/// Nullable, so a line without a certificate date carries null instead of
		/// DateTime.MinValue.
		/// </summary>
		public Nullable<System.DateTime> U_CertDate { get; set; } // Certificate date
		/// <summary>
		/// Uses the IngredientClasificationStatus enum, spelled as it stands. Null means no status
		/// has been set.
		/// </summary>
		public Nullable<IngredientClasificationStatus> U_Status { get; set; } // Status
		public Nullable<System.DateTime> U_StatDate { get; set; } // Status date
		public string U_Attachment { get; set; } // Attachment
		public string U_Remarks { get; set; } // Remarks
		public string U_ClassCode { get; set; } // Classification Code
        /// <summary>
        /// This is the only key on the line; none of the other fields is marked Required.
        /// </summary>
        [ReadOnly(true)]
        [Key]
		public int U_LineNum { get; set; } // LineNum #
		
		                                        
		object ICloneable.Clone() { return (IngredientCertificates)this.MemberwiseClone(); }
		public IngredientCertificates Clone() { return (IngredientCertificates)this.MemberwiseClone(); }
    }
}
