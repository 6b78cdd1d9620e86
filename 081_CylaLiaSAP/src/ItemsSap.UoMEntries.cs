/*
 * Passes an item's unit-of-measure entries, depreciation group and asset serial number straight
 * through to the underlying items object, and exposes its unit-of-measurements collection through
 * a wrapper built on first use. Reads and writes go through with no checks or conversion. Only the
 * collection wrapper keeps state: it is cached in the unitofmeasurements field and recorded in
 * disposables.
 */
namespace CylaLia.SAP
{
    using BaseCom;
    using BaseLayer;
    using BaseLayer.DI;
    using PostSharp.Patterns.Diagnostics;
    using Wrapper;

    internal partial class ItemsSap : BaseCOMBridge, Items
    {
        /// <summary>
        /// Any value, including zero or a negative entry, is handed on unchanged; the same holds
        /// for the other pass-through properties here.
        /// </summary>
        public int InventoryUoMEntry
        {
            get
            {
                return items.InventoryUoMEntry;
            }
            set
            {
                items.InventoryUoMEntry = value;
            }
        }
        public int DefaultSalesUoMEntry
        {
            get
            {
                return items.DefaultSalesUoMEntry;
            }
            set
            {
                items.DefaultSalesUoMEntry = value;
            }
        }
        public int DefaultPurchasingUoMEntry
        {
            get
            {
                return items.DefaultPurchasingUoMEntry;
            }
            set
            {
                items.DefaultPurchasingUoMEntry = value;
            }
        }
        public ItemUnitOfMeasurements UnitOfMeasurements
        {
            get
            {
                // The wrapper is built only while the field is null, so later reads return the
                // same wrapper and it is registered only once.
                if (unitofmeasurements == null)
                {
                    unitofmeasurements = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ItemUnitOfMeasurements>(items.UnitOfMeasurements, this);
                    // The descriptor holds the wrapper, a delegate that reads
                    // items.UnitOfMeasurements again when called, and the property name for the
                    // disposal bookkeeping.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = unitofmeasurements,
                        GetOriginSAPValueMethod = () => { return items.UnitOfMeasurements; },
                        NameProperty = "UnitOfMeasurements"
                    });
                }
                return unitofmeasurements;
            }
        }

        public string DepreciationGroup
        {
            get
            {
                return items.DepreciationGroup;
            }
            set
            {
                items.DepreciationGroup = value;
            }
        }

        public string AssetSerialNumber
        {
            get
            {
                return items.AssetSerialNumber;
            }
            set
            {
                items.AssetSerialNumber = value;
            }
        }

    }
}
