/*
 * Exposes some item properties of the wrapped SAPbobsCOM item object: scalar values pass straight
 * through to the items field on get and set, while the preferred-vendors collection is wrapped on
 * first access and cached.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;


using SAPinterface = SAPbobsCOM;

using CylaLia.BaseLayer.DI;

using CylaLia.BaseLayer;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class ItemsSap : BaseCOMBridge, Items
    {
        #region Special
        public string GTSItemTaxCategory { get => this.items.GTSItemTaxCategory; set => this.items.GTSItemTaxCategory = value; }

        public Items_PreferredVendors PreferredVendors
        {
            get
            {
                // The wrapper is built only on first access, so later reads return the same
                // instance.
                if (preferredvendors == null)
                {
                    preferredvendors = Wrapper.Wrapper.GetWrapper<SAPinterface.Items_PreferredVendors>(this.items.PreferredVendors, this);

                    // Records the new wrapper in disposables once, with a delegate that re-reads
                    // items.PreferredVendors and its property name.
                    this.disposables.Add(new DisposeDecriptor() { BaseObject = preferredvendors, GetOriginSAPValueMethod = () => { return items.PreferredVendors; }, NameProperty = "PreferredVendors" });
                }
                return preferredvendors;
            }
        }
        /// <summary>
        /// Each of these reads and writes the SAP item directly, with no caching or conversion.
        /// </summary>
        public int FuelID { get => this.items.FuelID; set => this.items.FuelID = value; }
        public string BeverageTableCode { get => this.items.BeverageTableCode; set => this.items.BeverageTableCode = value; }
        public string BeverageGroupCode { get => this.items.BeverageGroupCode; set => this.items.BeverageGroupCode = value; }
        public int BeverageCommercialBrandCode { get => this.items.BeverageCommercialBrandCode; set => this.items.BeverageCommercialBrandCode = value; }
        #endregion
    }
}
