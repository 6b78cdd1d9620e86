/*
 * Holds one line of an orderless production document. The settable fields are U_ItemCode,
 * U_RevCode, U_WhsCode, U_Qty, U_RtgCode, U_ItemType, U_BomCode, U_Classification and U_Price. The
 * read-only fields are U_DocEntry, U_DocNum and U_MorLine. The line is keyed by read-only
 * U_LineNum, and Clone is shallow.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OrderlessProductionDocument
{
	public class OrderlessProductionDocumentLines : AppEngineUdo, ICloneable
	{
		public string U_ItemCode { get; set; }

		public string U_RevCode { get; set; }

		public string U_WhsCode { get; set; }

		public Double? U_Qty { get; set; }

		public string U_RtgCode { get; set; }

		public string U_ItemType { get; set; }

		public string U_BomCode { get; set; }

		public string U_Classification { get; set; }

		public Double? U_Price { get; set; }

		[ReadOnly(true)]
		public int U_DocEntry { get; set; }

		[ReadOnly(true)]
		public int U_DocNum { get; set; }

		[ReadOnly(true)]
		public int U_MorLine { get; set; }

		/// <summary>
		/// U_BaseLine is the only settable int in this class and is nullable, unlike the read-only
		/// ints above, which read 0 until filled.
		/// </summary>
		public int? U_BaseLine { get; set; }

		[ReadOnly(true)]
		[Key]
		public int U_LineNum { get; set; }

		object ICloneable.Clone()
		{
			return base.MemberwiseClone();
		}

		public OrderlessProductionDocumentLines Clone()
		{
			return (OrderlessProductionDocumentLines)base.MemberwiseClone();
		}
	}
}
