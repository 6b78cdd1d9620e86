/*
 * Exposes six account and tax group settings of a warehouse as string properties. Each getter and
 * setter passes the value straight to and from the same-named property on the warehouses field. No
 * value is checked, trimmed or stored here, so whatever a caller sets is exactly what that object
 * receives.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using Warehouses = CylaLia.BaseLayer.DI.Warehouses;

namespace CylaLia.SAP
{
    internal partial class WarehousesSap : BaseCOMBridge, Warehouses
    {
        /// <summary>
        /// A getter returns what the wrapped object reports at the time of the call, so it reflects
        /// any change made through it elsewhere.
        /// </summary>
        public string DecreaseGLAccount
        {
            get { return warehouses.DecreaseGLAccount; }
            set { warehouses.DecreaseGLAccount = value; }
        }

        public string RevenuesAccount
        {
            get { return warehouses.RevenuesAccount; }
            set { warehouses.RevenuesAccount = value; }
        }

        public string TaxGroup
        {
            get { return warehouses.TaxGroup; }
            set { warehouses.TaxGroup = value; }
        }

        public string ExemptRevenuesAccount
        {
            get { return warehouses.ExemptRevenuesAccount; }
            set { warehouses.ExemptRevenuesAccount = value; }
        }

        public string PurchaseOffsetAccount
        {
            get { return warehouses.PurchaseOffsetAccount; }
            set { warehouses.PurchaseOffsetAccount = value; }
        }

        public string CostOfGoodsSold
        {
            get { return warehouses.CostOfGoodsSold; }
            set { warehouses.CostOfGoodsSold = value; }
        }
    }
}
