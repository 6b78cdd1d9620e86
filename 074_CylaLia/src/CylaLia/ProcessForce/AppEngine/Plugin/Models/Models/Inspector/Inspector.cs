/*
 * Holds one inspector record keyed by Code. Besides the read-only system columns, it has a
 * required inspector code and optional remarks, group, warehouse and employee references.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Inspector
{
    public class Inspector : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
        /// <summary>
        /// ReadOnly marks the key as display-only for bound editors; code can still set it.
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
		/// Required rejects null, empty or whitespace-only values during validation.
		/// </summary>
		[Required]public string U_InsCode { get; set; } // Inspector Code
		public string U_InsRemarks { get; set; } // Inspector Name
		/// <summary>
		/// A string reference to an inspector group code. Nothing at this level checks that it
		/// exists.
		/// </summary>
		public string U_InsGrpCode { get; set; } // Inspector Group
		public string U_WhsCode { get; set; } // Warehouse
		public string U_EmployeeId { get; set; } // Employee
		                                        
		object ICloneable.Clone() { return (Inspector)this.MemberwiseClone(); }
		/// <summary>
		/// Shallow copy via MemberwiseClone.
		/// </summary>
		public Inspector Clone() { return (Inspector)this.MemberwiseClone(); }
    }
}
