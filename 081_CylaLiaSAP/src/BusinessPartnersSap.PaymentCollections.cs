/*
 * Exposes business partner fields by forwarding each one to the underlying businesspartners
 * object. It also wraps that object's child collections lazily. On first access, a collection
 * getter builds a wrapper through Wrapper.GetWrapper with this instance as the second argument and
 * caches it in a field. It then records a DisposeDecriptor in disposables holding the wrapper, a
 * lambda that fetches the raw collection, and the property name. While a cached field stays
 * non-null, later reads return it without adding another descriptor.
 */
using SAPbobsCOM;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class BusinessPartnersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BusinessPartners
    {
        /// <summary>
        /// Reads and writes go straight to businesspartners, with no caching or checks in between.
        /// </summary>
        public string CustomerBillofExchangPres { get { return businesspartners.CustomerBillofExchangPres; } set { businesspartners.CustomerBillofExchangPres = value; } }
        public CylaLia.BaseLayer.DI.BPPaymentMethods BPPaymentMethods
        {
            get
            {
                // A null field means no wrapper has been built yet, so the descriptor is added
                // only on this path.
                if (bppaymentmethods == null)
                {
                    bppaymentmethods = Wrapper.Wrapper.GetWrapper<BPPaymentMethods>(businesspartners.BPPaymentMethods, this);
                    // The lambda reads businesspartners.BPPaymentMethods each time it is invoked
                    // rather than capturing the value now.
                    disposables.Add(new DisposeDecriptor { BaseObject = bppaymentmethods, GetOriginSAPValueMethod = () => { return businesspartners.BPPaymentMethods; }, NameProperty = "BPPaymentMethods" });
                }
                return bppaymentmethods;
            }
        }

        public CylaLia.BaseLayer.DI.BPWithholdingTax BPWithholdingTax
        {
            get
            {
                if (bpwithholdingtax == null)
                {
                    bpwithholdingtax = Wrapper.Wrapper.GetWrapper<BPWithholdingTax>(businesspartners.BPWithholdingTax, this);
                    // Same lazy pattern as BPPaymentMethods; each collection gets its own cache
                    // field and descriptor.
                    disposables.Add(new DisposeDecriptor { BaseObject = bpwithholdingtax, GetOriginSAPValueMethod = () => { return businesspartners.BPWithholdingTax; }, NameProperty = "BPWithholdingTax" });
                }
                return bpwithholdingtax;
            }
        }

        public CylaLia.BaseLayer.DI.BPPaymentDates BPPaymentDates
        {
            get
            {
                if (bppaymentdates == null)
                {
                    bppaymentdates = Wrapper.Wrapper.GetWrapper<BPPaymentDates>(businesspartners.BPPaymentDates, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = bppaymentdates, GetOriginSAPValueMethod = () => { return businesspartners.BPPaymentDates; }, NameProperty = "BPPaymentDates" });
                }
                return bppaymentdates;
            }
        }

        public CylaLia.BaseLayer.DI.BPBankAccounts BPBankAccounts
        {
            get
            {
                if (bpbankaccounts == null)
                {
                    bpbankaccounts = Wrapper.Wrapper.GetWrapper<BPBankAccounts>(businesspartners.BPBankAccounts, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = bpbankaccounts, GetOriginSAPValueMethod = () => { return businesspartners.BPBankAccounts; }, NameProperty = "BPBankAccounts" });
                }
                return bpbankaccounts;
            }
        }

        /// <summary>
        /// These remaining string properties are plain pass-throughs like
        /// CustomerBillofExchangPres.
        /// </summary>
        public string ProjectCode { get { return businesspartners.ProjectCode; } set { businesspartners.ProjectCode = value; } }
        public string VatGroupLatinAmerica { get { return businesspartners.VatGroupLatinAmerica; } set { businesspartners.VatGroupLatinAmerica = value; } }
        public string DunningTerm { get { return businesspartners.DunningTerm; } set { businesspartners.DunningTerm = value; } }
        public string Website { get { return businesspartners.Website; } set { businesspartners.Website = value; } }
    }
}
