/*
 * Wraps a SAP payment-method wizard object held as a dynamic field. SetOriginalSapObject stores
 * that object. Each private command calls Add, Update or Remove on it, then passes
 * OriginalSapObject and the operation name to Execute, and returns the integer from the SAP call.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using SAPbobsCOM;

    using PostSharp.Patterns.Diagnostics;

    internal partial class WizardPaymentMethodsSap : BaseCOMBridge, BaseLayer.DI.WizardPaymentMethods
    {
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast resolves the later Add, Update and Remove calls at runtime, so
            // SetOriginalSapObject must run first.
            wizardpaymentmethods = (dynamic)newObject;
        }

        private int AddPaymentMethod()
        {
            var result = wizardpaymentmethods.Add();
            // Execute runs after the SAP call, and its outcome is not what this method returns.
            Execute(OriginalSapObject, "Add");
            return result;
        }

        private int UpdatePaymentMethod()
        {
            var result = wizardpaymentmethods.Update();
            Execute(OriginalSapObject, "Update");
            return result;
        }

        private int RemovePaymentMethod()
        {
            var result = wizardpaymentmethods.Remove();
            Execute(OriginalSapObject, "Remove");
            return result;
        }
    }
}
