/*
 * Describes one document row held under a maintenance order. It records operation, base,
 * adjustment and pick documents by entry, type and line, along with item, quantity, warehouse,
 * series, residual quantity and time entry values. Every property carries ReadOnlyAttribute, and
 * every value-type property is non-nullable, so a row built in code with nothing set reads 0 for
 * each number rather than null. U_LineNum is the key.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;





namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder
{
    public class Document : AppEngineUdo, ICloneable
    {

		/// <summary>
		/// ReadOnlyAttribute does not remove the public setter; serializers and code can still
		/// assign these values. Only consumers that honor the attribute treat them as read-only.
		/// </summary>
		[ReadOnly(true)]
		
		public int U_OperEntry { get; set; } 

		[ReadOnly(true)]
		
		public string U_OperType { get; set; } 

		[ReadOnly(true)]
		
		public int U_OperLine { get; set; } 

		[ReadOnly(true)]
		
		public int U_BaseEntry { get; set; } 

		[ReadOnly(true)]
		
		public string U_BaseType { get; set; } 

		[ReadOnly(true)]
		
		public int U_BaseLine { get; set; } 

		[ReadOnly(true)]
		
		public string U_ItemCode { get; set; } 

		[ReadOnly(true)]
		
		public string U_ItemType { get; set; } 

		[ReadOnly(true)]
		
		public int U_ItemLine { get; set; } 

		[ReadOnly(true)]
		
		public double U_Quantity { get; set; } 

		[ReadOnly(true)]
		
		public string U_WhsCode { get; set; } 

		[ReadOnly(true)]
		
		public int U_AdjustEntry { get; set; } 

		[ReadOnly(true)]
		
		public string U_AdjustType { get; set; } 

		[ReadOnly(true)]
		
		public int U_AdjustLine { get; set; } 

		[ReadOnly(true)]
		
		public int U_revTransId { get; set; } 

		[ReadOnly(true)]
		
		public int U_SetlTransId { get; set; } 

		[ReadOnly(true)]
		
		public int U_PickEntry { get; set; } 

		[ReadOnly(true)]
		
		public int U_PickLine { get; set; } 

		[ReadOnly(true)]
		
		public string U_PickType { get; set; } 

		[ReadOnly(true)]
		
		public string U_DocSeries { get; set; } 

		[ReadOnly(true)]
		
		public int U_OperDocNum { get; set; } 

		[ReadOnly(true)]
		
		public double U_ResidualQty { get; set; } 

		[ReadOnly(true)]
		
		public int U_TimeEntry { get; set; } 

		[ReadOnly(true)]
		[Key]

		 
		public int U_LineNum { get; set; } 

		#region IClonable

		object ICloneable.Clone()
		{
			return this.MemberwiseClone();
		}

		public Document Clone()
		{
			// This is a shallow copy via MemberwiseClone. The cast cannot fail because the copy
			// has the same runtime type as this instance.
			return (Document)this.MemberwiseClone();
		}
		#endregion


	}
}
