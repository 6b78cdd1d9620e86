/*
 * Exposes an inventory posting line's manufacturer, supplier catalog number, preferred vendor and
 * three costing codes through the BaseLayer interface by forwarding each get and set to the
 * wrapped inventorypostingline object. Nothing is cached, converted or checked here, so reads show
 * that object's current state and writes go straight to it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class InventoryPostingLineSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryPostingLine
    {
        /// <summary>
        /// Manufacturer is an integer, unlike the string fields below, and is passed through with
        /// no range check.
        /// </summary>
        public int Manufacturer
        {
            get
            {
                return this.inventorypostingline.Manufacturer;
            }
            set
            {
                this.inventorypostingline.Manufacturer = value;
            }
        }

        public string SupplierCatalogNo
        {
            get
            {
                return this.inventorypostingline.SupplierCatalogNo;
            }
            set
            {
                this.inventorypostingline.SupplierCatalogNo = value;
            }
        }

        public string PreferredVendor
        {
            get
            {
                return this.inventorypostingline.PreferredVendor;
            }
            set
            {
                this.inventorypostingline.PreferredVendor = value;
            }
        }

        /// <summary>
        /// The three costing codes map one to one onto same-named members of the wrapped line, and
        /// null or empty strings are passed on unchanged.
        /// </summary>
        public string CostingCode
        {
            get
            {
                return this.inventorypostingline.CostingCode;
            }
            set
            {
                this.inventorypostingline.CostingCode = value;
            }
        }

        public string CostingCode2
        {
            get
            {
                return this.inventorypostingline.CostingCode2;
            }
            set
            {
                this.inventorypostingline.CostingCode2 = value;
            }
        }

        public string CostingCode3
        {
            get
            {
                return this.inventorypostingline.CostingCode3;
            }
            set
            {
                this.inventorypostingline.CostingCode3 = value;
            }
        }
    }
}
