/*
 * Exposes purchase tax groups, budget control and the customer ID number as properties that read
 * and write straight through to the admininfo object, with no state of their own. String values
 * pass through unchanged. The two enum properties convert between this layer's enum types and the
 * SAPbobsCOM enums through Wrapper.ConvertEnum on every get and set.
 */
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCOMBridge,AdminInfo
    {
        [Log("detailed")]
        public string TaxGroupforPurchaseItem {
            get
            {
                return admininfo.TaxGroupforPurchaseItem;
            }
            set
            {
                admininfo.TaxGroupforPurchaseItem = value;
            }
        }
        [Log("detailed")]
        public string TaxGroupforServicePurchase
        {
            get
            {
                return admininfo.TaxGroupforServicePurchase ;
            }
            set
            {
                admininfo.TaxGroupforServicePurchase = value;
            }
        }
        [Log("detailed")]
        public BoYesNoEnum CalculateBudget
        {
            get
            {
                // The conversion runs on each read, so the result always reflects admininfo's
                // current value rather than a cached copy.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.CalculateBudget);
            }
            set
            {
                // The SAPbobsCOM prefix is required because the local BoYesNoEnum has the same
                // name, and admininfo's property expects the SAPbobsCOM type.
                admininfo.CalculateBudget = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        [Log("detailed")]
        public string CustomerIdNumber
        {
            get
            {
                return admininfo.CustomerIdNumber;
            }
            set
            {
                admininfo.CustomerIdNumber = value;
            }
        }
        [Log("detailed")]
        public BoBlockBudget BlockBudget
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoBlockBudget>(admininfo.BlockBudget);
            }
            set
            {
                // This is qualified for the same reason as CalculateBudget: the local
                // BoBlockBudget shares its name with the SAPbobsCOM enum that admininfo expects.
                admininfo.BlockBudget = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoBlockBudget>(value);
            }
        }
    }
}
