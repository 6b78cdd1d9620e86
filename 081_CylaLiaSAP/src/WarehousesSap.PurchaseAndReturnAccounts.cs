/*
 * Exposes six warehouse account settings as string properties that pass straight through to the
 * same-named members of the wrapped `warehouses` object. Nothing is stored in this class, so each
 * get reads the wrapped object's current value and each set writes to it at once; any checks or
 * conversions happen only there.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class WarehousesSap : BaseCOMBridge, Warehouses
    {
        /// <summary>
        /// The setter forwards the value as given, null or empty included, with no check here.
        /// </summary>
        public string DecreasingAccount
        {
            get
            {
                return warehouses.DecreasingAccount;
            }
            set
            {
                warehouses.DecreasingAccount = value;
            }
        }

        public string PurchaseAccount
        {
            get
            {
                return warehouses.PurchaseAccount;
            }
            set
            {
                warehouses.PurchaseAccount = value;
            }
        }

        public string EURevenuesAccount
        {
            get
            {
                return warehouses.EURevenuesAccount;
            }
            set
            {
                warehouses.EURevenuesAccount = value;
            }
        }

        /// <summary>
        /// Same pass-through pattern as the accounts above, with no extra logic in either accessor.
        /// </summary>
        public string ReturningAccount
        {
            get
            {
                return warehouses.ReturningAccount;
            }
            set
            {
                warehouses.ReturningAccount = value;
            }
        }

        public string ShippedGoodsAccount
        {
            get
            {
                return warehouses.ShippedGoodsAccount;
            }
            set
            {
                warehouses.ShippedGoodsAccount = value;
            }
        }

        /// <summary>
        /// A read after a set returns whatever the wrapped object then holds, which may differ from
        /// the value passed in.
        /// </summary>
        public string StockInflationAdjustAccount
        {
            get
            {
                return warehouses.StockInflationAdjustAccount;
            }
            set
            {
                warehouses.StockInflationAdjustAccount = value;
            }
        }
    }
}
