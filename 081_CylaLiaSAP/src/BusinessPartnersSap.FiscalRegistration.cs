/*
 * Exposes fiscal and tax fields of a business partner by forwarding each property to the
 * underlying SAPbobsCOM businesspartners object of this partial class. String and integer
 * properties pass values straight through, and the tax rounding rule is converted between the
 * wrapper's enum and the SAPbobsCOM enum in each direction. FiscalTaxID is wrapped lazily and
 * registered in the shared disposables list.
 */
#region

using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

#endregion

namespace CylaLia.SAP
{
    internal partial class BusinessPartnersSap : BaseCOMBridge, BusinessPartners
    {
        public string UnpaidBillofExchange
        {
            get { return businesspartners.UnpaidBillofExchange; }
            set { businesspartners.UnpaidBillofExchange = value; }
        }

        public int WithholdingTaxDeductionGroup
        {
            get { return businesspartners.WithholdingTaxDeductionGroup; }
            set { businesspartners.WithholdingTaxDeductionGroup = value; }
        }

        public string BankChargesAllocationCode
        {
            get { return businesspartners.BankChargesAllocationCode; }
            set { businesspartners.BankChargesAllocationCode = value; }
        }

        public BPFiscalTaxID FiscalTaxID
        {
            get
            {
                // The wrapper is built on first read and cached in fiscaltaxid, so later reads
                // return the same instance and only one disposal entry is added.
                if (fiscaltaxid == null)
                {
                    fiscaltaxid = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BPFiscalTaxID>(businesspartners.FiscalTaxID, this);
                    // The descriptor pairs the wrapper with a delegate that re-reads the COM
                    // FiscalTaxID and with the property name.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = fiscaltaxid,
                        GetOriginSAPValueMethod = () => businesspartners.FiscalTaxID,
                        NameProperty = "FiscalTaxID",
                    });
                }
                return fiscaltaxid;
            }
        }

        public BoTaxRoundingRuleTypes TaxRoundingRule
        {
            get
            {
                return
                    Wrapper.Wrapper.ConvertEnum<BoTaxRoundingRuleTypes>(businesspartners.TaxRoundingRule);
            }
            set { businesspartners.TaxRoundingRule = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoTaxRoundingRuleTypes>(value); }
        }

        public string CompanyRegistrationNumber
        {
            get { return businesspartners.CompanyRegistrationNumber; }
            set { businesspartners.CompanyRegistrationNumber = value; }
        }
    }
}
