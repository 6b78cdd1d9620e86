/*
 * Holds one inspector record with the same fields and attributes as Inspector: a read-only Code
 * key and system columns, a required U_InsCode, and optional group, warehouse and employee
 * references.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InspectorNcmr
{
    public class InspectorNcmr : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
        /// <summary>
        /// The key is flagged ReadOnly, which affects UI and binding, not the setter.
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
		/// Required rejects null, empty or whitespace-only values when the model is validated.
		/// </summary>
		[Required]public string U_InsCode { get; set; } // Inspector Code
		public string U_InsRemarks { get; set; } // Inspector Name
		public string U_InsGrpCode { get; set; } // Inspector Group
		/// <summary>
		/// A string warehouse code. It is not validated against anything at this level.
		/// </summary>
		public string U_WhsCode { get; set; } // Warehouse
		public string U_EmployeeId { get; set; } // Employee
		                                        
		object ICloneable.Clone() { return (InspectorNcmr)this.MemberwiseClone(); }
		/// <summary>
		/// Shallow copy produced by MemberwiseClone.
		/// </summary>
		public InspectorNcmr Clone() { return (InspectorNcmr)this.MemberwiseClone(); }
    }
}
