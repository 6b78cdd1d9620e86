/*
 * Exposes six credit and offset account properties of the item group as strings. Each getter and
 * setter forwards straight to the same itemgroups object, with no local copy or checks.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class ItemGroupsSap : BaseCOMBridge, ItemGroups
    {
        /// <summary>
        /// A value set here is stored only on itemgroups, so reading it back returns whatever that
        /// object now holds.
        /// </summary>
        public string ForeignPurchaseCreditAcc { get => itemgroups.ForeignPurchaseCreditAcc; set => itemgroups.ForeignPurchaseCreditAcc = value; }
        public string SalesCreditAcc { get => itemgroups.SalesCreditAcc; set => itemgroups.SalesCreditAcc = value; }
        public string SalesCreditEUAcc { get => itemgroups.SalesCreditEUAcc; set => itemgroups.SalesCreditEUAcc = value; }
        public string ExemptedCredits { get => itemgroups.ExemptedCredits; set => itemgroups.ExemptedCredits = value; }
        public string SalesCreditForeignAcc { get => itemgroups.SalesCreditForeignAcc; set => itemgroups.SalesCreditForeignAcc = value; }
        public string ExpenseOffsetAccount { get => itemgroups.ExpenseOffsetAccount; set => itemgroups.ExpenseOffsetAccount = value; }
    }
}
