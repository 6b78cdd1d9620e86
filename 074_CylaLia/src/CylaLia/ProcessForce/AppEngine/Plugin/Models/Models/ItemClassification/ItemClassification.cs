/*
 * Holds one item classification record keyed by Code. It has the read-only system columns, a
 * required classification code, name, group and remarks, and seven nullable YesNoType flags, one
 * for each document kind the classification covers.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemClassification
{
    public class ItemClassification : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    { 
		                                 
        /// <summary>
        /// A string key marked ReadOnly for UI and binding.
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
		[Required]public string U_ClsCode { get; set; } // Classification Code
		public string U_ClsName { get; set; } // Classification Name
		/// <summary>
		/// A string group code. The group records themselves are held by ItemClassificationGroup.
		/// </summary>
		public string U_GrpCode { get; set; } // Classification Group
		public string U_Remarks { get; set; } // Remarks
		/// <summary>
		/// Each document flag is nullable, so a classification can hold Yes, No or no setting for
		/// that document kind.
		/// </summary>
		public Nullable<YesNoType> U_ProdOrders { get; set; } // Prod.Order
		public Nullable<YesNoType> U_ShipDoc { get; set; } // Shipping Doc
		public Nullable<YesNoType> U_PickLists { get; set; } // Pick List
		public Nullable<YesNoType> U_MSDS { get; set; } // MSDS
		public Nullable<YesNoType> U_PurOrders { get; set; } // Purchase Order
		public Nullable<YesNoType> U_Returns { get; set; } // Returns
		public Nullable<YesNoType> U_Other { get; set; } // Other Docs
		                                        
		object ICloneable.Clone() { return (ItemClassification)this.MemberwiseClone(); }
		/// <summary>
		/// Shallow copy; every member is a string, int or nullable enum.
		/// </summary>
		public ItemClassification Clone() { return (ItemClassification)this.MemberwiseClone(); }
    }
}
