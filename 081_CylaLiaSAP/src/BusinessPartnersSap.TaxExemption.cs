/*
 * Exposes tax-exemption limits and dates, the linked partner, the last multi-reconciliation number
 * and the receivable/payable account collection by forwarding each get and set straight to the
 * underlying SAPbobsCOM business partner held in businesspartners. Only the account collection is
 * wrapped rather than passed through, and it is created on first access and then cached.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class BusinessPartnersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BusinessPartners
    {
        public double MaxAmountOfExemption { get => businesspartners.MaxAmountOfExemption; set => businesspartners.MaxAmountOfExemption = value; }
        public System.DateTime ExemptionValidityDateFrom { get => businesspartners.ExemptionValidityDateFrom; set => businesspartners.ExemptionValidityDateFrom = value; }
        public System.DateTime ExemptionValidityDateTo { get => businesspartners.ExemptionValidityDateTo; set => businesspartners.ExemptionValidityDateTo = value; }

        public BPAccountReceivablePayble AccountRecivablePayables
        {
            get
            {
                // The null check makes the wrapper lazy, so repeated reads return the same cached
                // instance and register it only once.
                if (accountrecivablepayables == null)
                {
                    accountrecivablepayables = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BPAccountReceivablePayble>(businesspartners.AccountRecivablePayables, this);
                    // The descriptor records the wrapper, a delegate that re-reads the raw COM
                    // collection, and the property name, so the disposables list tracks this child
                    // object.
                    disposables.Add(new DisposeDecriptor { BaseObject = accountrecivablepayables, GetOriginSAPValueMethod = new System.Func<object>(() => businesspartners.AccountRecivablePayables), NameProperty = "AccountRecivablePayables" });
                }
                return accountrecivablepayables;
            }
        }

        public string LinkedBusinessPartner { get => businesspartners.LinkedBusinessPartner; set => businesspartners.LinkedBusinessPartner = value; }
        public int LastMultiReconciliationNum { get => businesspartners.LastMultiReconciliationNum; set => businesspartners.LastMultiReconciliationNum = value; }
    }
}
