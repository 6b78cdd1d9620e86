/*
 * Exposes a period category's sub-period and account settings by forwarding each property read and
 * write to the periodcategory member. Only the sub-period type is transformed: it is converted
 * between the base-layer enum and the SAPbobsCOM enum in both directions. Each setter carries a
 * PostSharp Log attribute with the "detailed" profile, while the getters carry none, so only
 * writes are logged.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class PeriodCategorySap : BaseCOMBridge, CylaLia.BaseLayer.DI.PeriodCategory, IBaseSap
    {
        public string OverpaymentsARAccount
        {
            get
            {
                return periodcategory.OverpaymentsARAccount;
            }
            // Only assignments are logged through this attribute; reads of the account go straight
            // to the wrapped object.
            [Log("detailed")]
            set
            {
                periodcategory.OverpaymentsARAccount = value;
            }
        }

        public string UnderpaymentsARAccount
        {
            get
            {
                return periodcategory.UnderpaymentsARAccount;
            }
            [Log("detailed")]
            set
            {
                periodcategory.UnderpaymentsARAccount = value;
            }
        }

        public CylaLia.BaseLayer.DI.BoSubPeriodTypeEnum SubPeriodType
        {
            get
            {
                // Reads the SAPbobsCOM value and converts it to the base-layer enum, so callers
                // never see the SAP type.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoSubPeriodTypeEnum>(periodcategory.SubPeriodType);
                
            }

            [Log("detailed")]
            set
            {
                // The same helper converts in the opposite direction before assigning, so the
                // setter mirrors the getter.
                periodcategory.SubPeriodType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoSubPeriodTypeEnum>(value);
            }
        }

        public int NumberOfPeriods
        {
            get
            {
                return periodcategory.NumberOfPeriods;
            }
            [Log("detailed")]
            set
            {
                // The integer is forwarded unchanged, with no adjustment in this class.
                periodcategory.NumberOfPeriods = value;
            }
        }

        public string PeriodCategory
        {
            get
            {
                return periodcategory.PeriodCategory;
            }
            [Log("detailed")]
            set
            {
                periodcategory.PeriodCategory = value;
            }
        }

        public string PurchaseCreditAcc
        {
            get
            {
                return periodcategory.PurchaseCreditAcc;
            }
            [Log("detailed")]
            set
            {
                periodcategory.PurchaseCreditAcc = value;
            }
        }
    }
}
