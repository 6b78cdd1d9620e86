/*
 * Exposes an inventory posting line's price, currency, count date and time, visual order and base
 * references by forwarding each get and set straight to the wrapped inventorypostingline object,
 * so no value is stored or checked here.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    internal partial class InventoryPostingLineSap : BaseCOMBridge, InventoryPostingLine
    {
        public double Price { get => inventorypostingline.Price; set => inventorypostingline.Price = value; }
        public string Currency { get => inventorypostingline.Currency; set => inventorypostingline.Currency = value; }
        /// <summary>
        /// Read-only here: the value comes from the wrapped object and is not computed from Price
        /// in this class.
        /// </summary>
        public double Total => inventorypostingline.Total;

        public int VisualOrder => inventorypostingline.VisualOrder;

        public DateTime CountDate { get => inventorypostingline.CountDate; set => inventorypostingline.CountDate = value; }
        /// <summary>
        /// Kept as a separate DateTime from CountDate, and each is forwarded unchanged.
        /// </summary>
        public DateTime CountTime { get => inventorypostingline.CountTime; set => inventorypostingline.CountTime = value; }
        public int BaseEntry
        {
            get => inventorypostingline.BaseEntry;
            set => inventorypostingline.BaseEntry = value;
        }
        public int BaseLine
        {
            get => inventorypostingline.BaseLine;
            set => inventorypostingline.BaseLine = value;
        }
    }
}
