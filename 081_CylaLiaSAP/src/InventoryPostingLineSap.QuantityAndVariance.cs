/*
 * Exposes one inventory posting line's item, location, barcode, counted quantity and variance
 * figures by forwarding each get and set straight to the inventorypostingline field that the
 * partial class wraps. No value is cached or converted here, so every read reflects the wrapped
 * line's current state.
 */
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class InventoryPostingLineSap : BaseCom.BaseCOMBridge, InventoryPostingLine
    {
        #region implemented abstract members of InventoryPostingLine

        public string ItemDescription
        {
            get
            {
                return inventorypostingline.ItemDescription;
            }
            set
            {
                inventorypostingline.ItemDescription = value;
            }
        }

        public string WarehouseCode
        {
            get
            {
                return inventorypostingline.WarehouseCode;
            }
            set
            {
                inventorypostingline.WarehouseCode = value;
            }
        }

        public int BinEntry
        {
            get
            {
                return inventorypostingline.BinEntry;
            }
            set
            {
                inventorypostingline.BinEntry = value;
            }
        }

        /// <summary>
        /// Only a getter exists, so callers can read the warehouse quantity but cannot assign it
        /// through this interface.
        /// </summary>
        public double InWarehouseQuantity
        {
            get
            {
                return inventorypostingline.InWarehouseQuantity;
            }
        }

        public string BarCode
        {
            get
            {
                return inventorypostingline.BarCode;
            }
            set
            {
                inventorypostingline.BarCode = value;
            }
        }

        public double Variance
        {
            get
            {
                return inventorypostingline.Variance;
            }
            set
            {
                inventorypostingline.Variance = value;
            }
        }

        /// <summary>
        /// Read-only here; the percentage comes back from the wrapped line, and nothing in this
        /// code derives it from Variance or CountedQuantity.
        /// </summary>
        public double VariancePercentage
        {
            get
            {
                return inventorypostingline.VariancePercentage;
            }
        }

        /// <summary>
        /// Assigned values pass to the wrapped line unchanged, with no validation or rounding
        /// applied.
        /// </summary>
        public double CountedQuantity
        {
            get
            {
                return inventorypostingline.CountedQuantity;
            }
            set
            {
                inventorypostingline.CountedQuantity = value;
            }
        }
        #endregion
    }
}
