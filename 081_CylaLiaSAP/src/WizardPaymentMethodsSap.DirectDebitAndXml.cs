/*
 * Forwards the direct-debit codes and XML export of a payment-method wizard to the wrapped
 * SAPbobsCOM object in wizardpaymentmethods. The two save methods call the wrapped object first
 * and then pass OriginalSapObject and the method name to Execute, while GetAsXML returns the
 * wrapped result without that call.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class WizardPaymentMethodsSap : BaseCOMBridge, WizardPaymentMethods
    {
        public string OccurenceCode
        {
            get { return wizardpaymentmethods.OccurenceCode; }
            set { wizardpaymentmethods.OccurenceCode = value; }
        }

        public string MovementCode
        {
            get { return wizardpaymentmethods.MovementCode; }
            set { wizardpaymentmethods.MovementCode = value; }
        }

        public DirectDebitTypeEnum DirectDebit
        {
            // Wrapper.ConvertEnum maps between this layer's DirectDebitTypeEnum and SAPbobsCOM's,
            // in each direction.
            get { return Wrapper.Wrapper.ConvertEnum<DirectDebitTypeEnum>(wizardpaymentmethods.DirectDebit); }
            set { wizardpaymentmethods.DirectDebit = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DirectDebitTypeEnum>(value); }
        }

        public void SaveToFile(string bstrFileName)
        {
            wizardpaymentmethods.SaveToFile(bstrFileName);
            Execute(OriginalSapObject, "SaveToFile");
        }

        public void SaveXML(ref string pbstrFileName)
        {
            // Because of ref, any file name the wrapped call writes back reaches the caller.
            wizardpaymentmethods.SaveXML(ref pbstrFileName);
            Execute(OriginalSapObject, "SaveXML");
        }

        public string GetAsXML()
        {
            return wizardpaymentmethods.GetAsXML();
        }
    } 
}
