/*
 * Exposes grouping, bank-charge, report-code and cancel-instruction settings by reading and
 * writing straight through to the wrapped SAPbobsCOM object in wizardpaymentmethods. The two
 * yes/no settings are translated with Wrapper.Wrapper.ConvertEnum in both directions. The other
 * settings pass through unchanged, and nothing is cached here, so each get returns the COM
 * object's current value.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class WizardPaymentMethodsSap : BaseCOMBridge, WizardPaymentMethods
    {
        public BoYesNoEnum GroupInvoicesByPayToBank
        {
            get
            {
                // The read converts SAPbobsCOM.BoYesNoEnum to this layer's BoYesNoEnum, and the
                // setter converts back.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(wizardpaymentmethods.GroupInvoicesByPayToBank);
            }

            set
            {
                wizardpaymentmethods.GroupInvoicesByPayToBank = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum GroupInvoicesByCurrency
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(wizardpaymentmethods.GroupInvoicesByCurrency);
            }

            set
            {
                wizardpaymentmethods.GroupInvoicesByCurrency = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public double BankChargeRate
        {
            get
            {
                return wizardpaymentmethods.BankChargeRate;
            }

            set
            {
                // The rate is handed to the COM object as given, with no range check here.
                wizardpaymentmethods.BankChargeRate = value;
            }
        }

        public string ReportCode
        {
            get
            {
                return wizardpaymentmethods.ReportCode;
            }

            set
            {
                wizardpaymentmethods.ReportCode = value;
            }
        }

        public string CancelInstruction
        {
            get
            {
                return wizardpaymentmethods.CancelInstruction;
            }

            set
            {
                wizardpaymentmethods.CancelInstruction = value;
            }
        }
    }
}
