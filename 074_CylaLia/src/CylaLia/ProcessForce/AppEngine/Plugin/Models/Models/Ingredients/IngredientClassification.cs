/*
 * Holds one ingredient classification record. It has a read-only Code key and system columns, plus
 * editable U_ fields for code, description, type and remarks, and only U_Code is required.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients
{
    public class IngredientClassification : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
        /// <summary>
        /// A string primary key; ReadOnly makes bound editors treat it as display-only.
        /// </summary>
        [ReadOnly(true)]
        [Key]
		public string Code { get; set; } // Code

        [ReadOnly(true)]
		public string Name { get; set; } // Name
                                      
        [ReadOnly(true)]
		public int DocEntry { get; set; } // DocEntry

        [ReadOnly(true)]
		public string Object { get; set; } // Object

        [ReadOnly(true)]
		public int LogInst { get; set; } // LogInst

        [ReadOnly(true)]
		public int UserSign { get; set; } // UserSign
		
		public string U_PFVersion { get; set; } // PF Version
		public string U_PFDBVersion { get; set; } // PF DB Version
		/// <summary>
		/// Required makes validation fail on null, empty or whitespace-only values.
		/// </summary>
		[Required]public string U_Code { get; set; } // Code
		public string U_Desc { get; set; } // Description
		/// <summary>
		/// A plain string here, not an enum, so any text passes at this layer.
		/// </summary>
		public string U_ClassType { get; set; } // Type
		public string U_Remarks { get; set; } // Remarks
		                                        
		object ICloneable.Clone() { return (IngredientClassification)this.MemberwiseClone(); }
		/// <summary>
		/// Shallow copy through MemberwiseClone; the ICloneable version returns the same kind of
		/// copy typed as object.
		/// </summary>
		public IngredientClassification Clone() { return (IngredientClassification)this.MemberwiseClone(); }
    }
}
