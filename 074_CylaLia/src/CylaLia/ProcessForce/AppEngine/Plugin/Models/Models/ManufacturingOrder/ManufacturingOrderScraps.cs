/*
 * Describes one scrap row of a manufacturing order, keyed by U_LineNum. It holds item, revision,
 * factor and quantity inputs, read-only result values, formula, type and issue data, base, planned
 * and actual quantities, warehouse, OcrCode and project codes, price, cost figures, yield and
 * dates. Writable numbers are nullable, while U_Result, U_BatchResult and U_Locked are read-only
 * and non-nullable.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;





namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder
{
    public class ManufacturingOrderScraps : AppEngineUdo, ICloneable
    {





        public int? U_Sequence { get; set; }


        public string U_ItemCode { get; set; }


        public string U_Description { get; set; }


        public string U_Revision { get; set; }


        public double? U_Factor { get; set; }


        public string U_FactorDescription { get; set; }


        public double? U_Quantity { get; set; }


        /// <summary>
        /// U_Result and U_BatchResult are non-nullable doubles. A row never given a value reads
        /// 0.0, which cannot be told apart from a stored zero.
        /// </summary>
        [ReadOnly(true)]
        public double U_Result { get; set; }


        [ReadOnly(true)]
        public double U_BatchResult { get; set; }


        public string U_Formula { get; set; }


        public string U_InventoryUoM { get; set; }


        public ScrapType? U_Type { get; set; }


        public string U_IssueType { get; set; }


        public string U_Remarks { get; set; }


        public double? U_BaseQty { get; set; }


        public double? U_PlannedQty { get; set; }


        public double? U_ActualQty { get; set; }


        public string U_WhsCode { get; set; }


        /// <summary>
        /// U_Editable is a plain string rather than YesNoType, so any text is accepted here.
        /// </summary>
        public string U_Editable { get; set; }


        public int? U_BaseLine { get; set; }


        public string U_OcrCode { get; set; }


        public string U_OcrCode2 { get; set; }


        public string U_OcrCode3 { get; set; }


        public string U_OcrCode4 { get; set; }


        public string U_OcrCode5 { get; set; }


        public string U_Project { get; set; }


        public double? U_Price { get; set; }

		/// <summary>
		/// Because it is non-nullable, an unset U_Locked holds whichever YesNoType member has value
		/// zero, rather than null.
		/// </summary>
		[ReadOnly(true)]

		public YesNoType U_Locked { get; set; } 


        public ItemOriginType? U_Origin { get; set; }


        public double? U_ItemCost { get; set; }


        public double? U_FixedCost { get; set; }


        public double? U_VariableCost { get; set; }


        public double? U_ItemResources { get; set; }


        public double? U_CostTotal { get; set; }


        public double? U_Yield { get; set; }


        public DateTime? U_StartDate { get; set; }


        public DateTime? U_EndDate { get; set; }


        public double? U_ActCost { get; set; }


        public int? U_BaseWIPLineNum { get; set; }


		[ReadOnly(true)]
		[Key]

		
		public int U_LineNum { get; set; }

		#region IClonable

		object ICloneable.Clone()
		{
			return this.MemberwiseClone();
		}

		public ManufacturingOrderScraps Clone()
		{
			return (ManufacturingOrderScraps)this.MemberwiseClone();
		}
		#endregion


	}
}
