/*
 * Exposes an item group's general-ledger account codes through the BaseLayer.DI.ItemGroups
 * interface by passing every get and set straight to the itemgroups field, so the values live only
 * in that object and nothing is cached or checked here.
 */
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    using SAPbobsCOM;
    using CylaLia.SAP.BaseCom;
    using BaseLayer.DI;
    using CylaLia.SAP.Wrapper;

    partial class ItemGroupsSap : BaseCOMBridge, BaseLayer.DI.ItemGroups
    {
        #region ItemGroups Members

        /// <summary>
        /// Account codes are passed through as strings exactly as given, so null or empty values
        /// reach itemgroups unchanged.
        /// </summary>
        public string CostInflationOffsetAccount
        {
            set { this.itemgroups.CostInflationOffsetAccount = value; }
            get { return this.itemgroups.CostInflationOffsetAccount; }
        }

        public string InventoryAccount
        {
            set { this.itemgroups.InventoryAccount = value; }
            get { return this.itemgroups.InventoryAccount; }
        }

        public string DecreaseGLAccount
        {
            set { this.itemgroups.DecreaseGLAccount = value; }
            get { return this.itemgroups.DecreaseGLAccount; }
        }

        /// <summary>
        /// Number has no setter, so callers can read the group number through this interface but
        /// cannot assign it.
        /// </summary>
        public int Number
        {
            get { return this.itemgroups.Number; }
        }

        public string GoodsClearingAccount
        {
            set { this.itemgroups.GoodsClearingAccount = value; }
            get { return this.itemgroups.GoodsClearingAccount; }
        }

        public string IncreaseGLAccount
        {
            set { this.itemgroups.IncreaseGLAccount = value; }
            get { return this.itemgroups.IncreaseGLAccount; }
        }

        public string ForeignRevenuesAccount
        {
            set { this.itemgroups.ForeignRevenuesAccount = value; }
            get { return this.itemgroups.ForeignRevenuesAccount; }
        }

        #endregion
    }
}
