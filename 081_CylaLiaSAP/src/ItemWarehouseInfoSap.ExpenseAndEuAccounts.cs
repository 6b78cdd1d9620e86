/*
 * Exposes six account codes of an item's warehouse record as string properties, each forwarding
 * its get and set to the same-named member of the wrapped itemwarehouseinfo object, with no checks
 * or caching added here.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class ItemWarehouseInfoSap : BaseCOMBridge, ItemWarehouseInfo
    {
        /// <summary>
        /// Each value lives only in the wrapped object, so a read after a set returns whatever that
        /// object then holds.
        /// </summary>
        public string DecreasingAccount { get => itemwarehouseinfo.DecreasingAccount; set => itemwarehouseinfo.DecreasingAccount = value; }
        public string IncreasingAccount { get => itemwarehouseinfo.IncreasingAccount; set => itemwarehouseinfo.IncreasingAccount = value; }
        public string ReturningAccount { get => itemwarehouseinfo.ReturningAccount; set => itemwarehouseinfo.ReturningAccount = value; }
        public string ExpensesAccount { get => itemwarehouseinfo.ExpensesAccount; set => itemwarehouseinfo.ExpensesAccount = value; }
        public string EURevenuesAccount { get => itemwarehouseinfo.EURevenuesAccount; set => itemwarehouseinfo.EURevenuesAccount = value; }
        public string EUExpensesAccount { get => itemwarehouseinfo.EUExpensesAccount; set => itemwarehouseinfo.EUExpensesAccount = value; }
    }
}
