/*
 * Exposes an item's sales volume and weight and its purchase packaging and dimension values,
 * reading and writing each straight through to the wrapped items object without conversion or
 * checks.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;

    internal partial class ItemsSap : BaseCOMBridge, Items
    {
        public int SalesVolumeUnit { get => this.items.SalesVolumeUnit; set => this.items.SalesVolumeUnit = value; }

        public double SalesUnitWeight { get => this.items.SalesUnitWeight; set => this.items.SalesUnitWeight = value; }

        /// <summary>
        /// The packaging unit is held as text, separate from the numeric quantity per pack unit
        /// below; setting one here never updates the other.
        /// </summary>
        public string PurchasePackagingUnit { get => this.items.PurchasePackagingUnit; set => this.items.PurchasePackagingUnit = value; }

        public double PurchaseQtyPerPackUnit { get => this.items.PurchaseQtyPerPackUnit; set => this.items.PurchaseQtyPerPackUnit = value; }

        public double PurchaseUnitLength { get => this.items.PurchaseUnitLength; set => this.items.PurchaseUnitLength = value; }

        public double PurchaseUnitWidth { get => this.items.PurchaseUnitWidth; set => this.items.PurchaseUnitWidth = value; }

    }
}
