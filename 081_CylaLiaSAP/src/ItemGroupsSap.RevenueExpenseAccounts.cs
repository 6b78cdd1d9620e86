/*
 * Exposes four account codes, a lead time and an order multiple for an item group by reading and
 * writing each one straight through to the wrapped itemgroups object, with nothing cached here.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class ItemGroupsSap : BaseCOMBridge, ItemGroups
    {
        public string CostInflationAccount { get => itemgroups.CostInflationAccount; set => itemgroups.CostInflationAccount = value; }
        public string ExpensesAccount { get => itemgroups.ExpensesAccount; set => itemgroups.ExpensesAccount = value; }
        public string RevenuesAccount { get => itemgroups.RevenuesAccount; set => itemgroups.RevenuesAccount = value; }
        public string TransfersAccount { get => itemgroups.TransfersAccount; set => itemgroups.TransfersAccount = value; }
        /// <summary>
        /// Values pass through unchanged, so zero or negative input reaches itemgroups as given.
        /// </summary>
        public int LeadTime { get => itemgroups.LeadTime; set => itemgroups.LeadTime = value; }
        public double OrderMultiple { get => itemgroups.OrderMultiple; set => itemgroups.OrderMultiple = value; }
    }
}
