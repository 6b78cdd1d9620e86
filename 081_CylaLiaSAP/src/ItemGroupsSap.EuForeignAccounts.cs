/*
 * Exposes an item group's account settings and cycle code through the ItemGroups interface. Each
 * property's get and set forwards straight to the same-named member of the itemgroups object, with
 * no validation, caching or conversion.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;

    using ItemGroups = CylaLia.BaseLayer.DI.ItemGroups;

    internal partial class ItemGroupsSap : BaseCOMBridge, ItemGroups
    {
        /// <summary>
        /// Nothing is stored here, so each get reads itemgroups afresh and reflects any change made
        /// to it elsewhere.
        /// </summary>
        public string VarianceAccount
        {
            get => itemgroups.VarianceAccount;
            set => itemgroups.VarianceAccount = value;
        }

        public string EUExpensesAccount
        {
            get => itemgroups.EUExpensesAccount;
            set => itemgroups.EUExpensesAccount = value;
        }

        public string ForeignExpensesAccount
        {
            get => itemgroups.ForeignExpensesAccount;
            set => itemgroups.ForeignExpensesAccount = value;
        }

        /// <summary>
        /// This is the only integer property, and it passes through unchanged with no range check.
        /// </summary>
        public int CycleCode
        {
            get => itemgroups.CycleCode;
            set => itemgroups.CycleCode = value;
        }

        public string CostAccount
        {
            get => itemgroups.CostAccount;
            set => itemgroups.CostAccount = value;
        }
        public string EURevenuesAccount
        {
            get => itemgroups.EURevenuesAccount;
            set => itemgroups.EURevenuesAccount = value;
        }
    }
}
