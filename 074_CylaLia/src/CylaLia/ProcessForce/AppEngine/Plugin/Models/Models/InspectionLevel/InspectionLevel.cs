/*
 * Holds one inspection level record. It has a read-only Code key and system columns, plus editable
 * U_Code, U_Name and U_Remarks, with only U_Code required.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectionLevel
{
    public class InspectionLevel : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
        /// <summary>
        /// The string key is marked ReadOnly, which affects binding and UI only, not assignment
        /// from code.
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
		
		/// <summary>
		/// Required makes validation fail on null, empty or whitespace-only values.
		/// </summary>
		[Required]public string U_Code { get; set; } // Code
		public string U_Name { get; set; } // Name
		public string U_Remarks { get; set; } // Remarks
		                                        
		object ICloneable.Clone() { return (InspectionLevel)this.MemberwiseClone(); }
		/// <summary>
		/// Returns a shallow MemberwiseClone typed as InspectionLevel.
		/// </summary>
		public InspectionLevel Clone() { return (InspectionLevel)this.MemberwiseClone(); }
    }
}
