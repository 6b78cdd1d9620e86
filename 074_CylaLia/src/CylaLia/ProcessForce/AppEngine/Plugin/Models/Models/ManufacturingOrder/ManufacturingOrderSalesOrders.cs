/*
 * Holds one sales order link of a manufacturing order, keyed by U_LineNum. It stores a document
 * entry, number, line, item, quantity, warehouse and a YesNoType flag. All fields except the key
 * are nullable or strings. Clone gives a shallow copy that shares no references with its source.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder
{
    public class ManufacturingOrderSalesOrders : AppEngineUdo, ICloneable
    {
        public int? U_DocEntry { get; set; }
        public string U_DocNo { get; set; }
        public int? U_LineNo { get; set; }
        public string U_ItemCode { get; set; }
        public string U_ItemName { get; set; }
        public double? U_Quantity { get; set; }
        public string U_WhsCode { get; set; }
        public Enums.YesNoType? U_IsViaMRP { get; set; }
        /// <summary>
        /// U_LineNum is this row's entity key, and it is separate from U_LineNo, which is a
        /// nullable field of its own.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (ManufacturingOrderSalesOrders)this.MemberwiseClone();
        }

        public new ManufacturingOrderSalesOrders Clone()
        {
            return (ManufacturingOrderSalesOrders)this.MemberwiseClone();
        }

    }
}
