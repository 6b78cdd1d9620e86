/*
 * Exposes a warehouse's code, location and two account fields by passing each get and set straight
 * to the `warehouses` object, so values are read and written there with no conversion, checks or
 * caching.
 */
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    partial class WarehousesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Warehouses, IBaseSap
    {        
        public string WarehouseCode { get => warehouses.WarehouseCode; set => warehouses.WarehouseCode = value; }
        public string State { get => warehouses.State; set => warehouses.State = value; }
        public string City { get => warehouses.City; set => warehouses.City = value; }
        /// <summary>
        /// Both account strings are passed through as given, and nothing here checks them.
        /// </summary>
        public string PriceDifferencesAccount { get => warehouses.PriceDifferencesAccount; set => warehouses.PriceDifferencesAccount = value; }
        public string VarianceAccount { get => warehouses.VarianceAccount; set => warehouses.VarianceAccount = value; }
        public string Country { get => warehouses.Country; set => warehouses.Country = value; }
    }
}
