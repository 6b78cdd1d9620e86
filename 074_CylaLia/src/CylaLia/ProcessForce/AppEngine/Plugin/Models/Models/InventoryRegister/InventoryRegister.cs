/*
 * Holds one inventory register document header keyed by DocEntry. Its read-only system columns
 * include numbering and series, and the editable fields are status, document date and a target
 * document entry and type. It owns a contained Lines collection of InventoryRegisterLines.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InventoryRegister
{
    public class InventoryRegister : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
        /// <summary>
        /// DocEntry is the int key and is marked ReadOnly for binding.
        /// </summary>
        [ReadOnly(true)]
        [Key]
		public int DocEntry { get; set; } // DocEntry

        /// <summary>
        /// DocNum and Series are plain ints here, not nullable.
        /// </summary>
        [ReadOnly(true)]
		public int DocNum { get; set; } // DocNum

        [ReadOnly(true)]
		public int Period { get; set; } // Period

        [ReadOnly(true)]
		public int Instance { get; set; } // Instance

        [ReadOnly(true)]
		public int Series { get; set; } // Series

        [ReadOnly(true)]
		public string Object { get; set; } // Object

        [ReadOnly(true)]
		public int LogInst { get; set; } // LogInst

        [ReadOnly(true)]
		public int UserSign { get; set; } // UserSign

        [ReadOnly(true)]
		public string Status { get; set; } // Status
		
		public string U_PFVersion { get; set; } // Version
		public string U_PFDBVersion { get; set; } // DB Version
		/// <summary>
		/// Uses the InventoryRegisterStatus enum. Null means no status is set.
		/// </summary>
		public Nullable<InventoryRegisterStatus> U_Status { get; set; } // Status
		public Nullable<System.DateTime> U_DocDate { get; set; } // Document Date
		/// <summary>
		/// U_TrgDocEnt and U_TrgDocTpe are both nullable, so a register without a target document
		/// leaves them null.
		/// </summary>
		public Nullable<int> U_TrgDocEnt { get; set; } // Target Document Entry
		public Nullable<int> U_TrgDocTpe { get; set; } // Target Document Type
                /// <summary>
                /// ContainedAttribute tells the OData model builder that the lines belong to the
                /// register, so OData addresses them under their parent entity rather than as a
                /// separate entity set.
                /// </summary>
                [Microsoft.AspNet.OData.Builder.ContainedAttribute] public List<InventoryRegisterLines> Lines { get; set; }
		                                        
		object ICloneable.Clone() { return (InventoryRegister)this.MemberwiseClone(); }
		/// <summary>
		/// MemberwiseClone is shallow, so a clone shares the same Lines list object. Adding or
		/// removing lines on either instance shows up in both.
		/// </summary>
		public InventoryRegister Clone() { return (InventoryRegister)this.MemberwiseClone(); }
    }
}
