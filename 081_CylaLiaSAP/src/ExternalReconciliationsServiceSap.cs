/*
 * Wraps a SAPbobsCOM external reconciliations service behind the project's own
 * ExternalReconciliationsService interface. Each method turns the project wrapper arguments back
 * into their underlying SAP COM objects, forwards the call to the held COM service, and calls the
 * inherited Execute with the method's name. Results are wrapped through Wrapper.GetWrapper with
 * this object as the parent. Methods that return objects also record a descriptor in the inherited
 * disposables list. DisposeImp releases the COM service, and the Get/SetOriginalSapObject
 * overrides let the base class read or swap it.
 */
using CylaLia.BaseLayer.DI;
using System;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    /// <summary>
    /// Ties this class to the SAP COM type it wraps.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ExternalReconciliationsService))]
    internal class ExternalReconciliationsServiceSap : BaseCOMBridge, ExternalReconciliationsService
    {

        /// <summary>
        /// Every forwarding method uses this one COM reference. SetOriginalSapObject replaces it,
        /// and DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.ExternalReconciliationsService externalreconciliationsservice;
        public SAPbobsCOM.ExternalReconciliationsService OriginalSapObject
        {
            get { return externalreconciliationsservice; }
            private set { externalreconciliationsservice = value; }
        }

        public ExternalReconciliationsServiceSap(SAPbobsCOM.ExternalReconciliationsService __externalreconciliationsservice)
        {
            this.externalreconciliationsservice = __externalreconciliationsservice;

        }

        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public object GetDataInterface(ExternalReconciliationsServiceDataInterfaces enumMSDI)
        {
            // Maps the project enum onto the SAP enum before the COM call, because the COM method
            // accepts only the SAP type.
            SAPbobsCOM.ExternalReconciliationsServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ExternalReconciliationsServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper(externalreconciliationsservice.GetDataInterface(_enummsdi), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(externalreconciliationsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(externalreconciliationsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public void Reconcile(ExternalReconciliation pIExternalReconciliation)
        {
            // The argument must be an ExternalReconciliationSap. With any other implementation, as
            // yields null and reading OriginalSapObject throws NullReferenceException before SAP
            // is called.
            SAPbobsCOM.ExternalReconciliation _iexternalreconciliation = (pIExternalReconciliation as ExternalReconciliationSap).OriginalSapObject;
            externalreconciliationsservice.Reconcile(_iexternalreconciliation);
            // Execute runs only after the COM call returns. It is given the COM service and the
            // method name.
            Execute(OriginalSapObject, "Reconcile");
        }

        public ExternalReconciliation GetReconciliation(ExternalReconciliationParams pIExternalReconciliationParams)
        {
            SAPbobsCOM.ExternalReconciliationParams _piexternalreconciliationparams = (pIExternalReconciliationParams as ExternalReconciliationParamsSap).OriginalSapObject;
            var obj = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ExternalReconciliation>(externalreconciliationsservice.GetReconciliation(_piexternalreconciliationparams), this);
            // The lambda keeps the same unwrapped params and repeats the identical COM call. This
            // lets the descriptor fetch a fresh SAP value for the wrapped result, labelled
            // GetReconciliation.
            disposables.Add(new DisposeDecriptor() { BaseObject = obj, GetOriginSAPValueMethod = () => { return externalreconciliationsservice.GetReconciliation(_piexternalreconciliationparams); }, NameMethod = "GetReconciliation" });
            Execute(OriginalSapObject, "GetReconciliation");
            return obj;
        }

        public void CancelReconciliation(ExternalReconciliationParams pIExternalReconciliationParams)
        {
            // Same unwrapping rule as Reconcile: a params object that is not
            // ExternalReconciliationParamsSap throws before the cancel is sent.
            SAPbobsCOM.ExternalReconciliationParams _piexternalreconciliationparams = (pIExternalReconciliationParams as ExternalReconciliationParamsSap).OriginalSapObject;
            externalreconciliationsservice.CancelReconciliation(_piexternalreconciliationparams);
            Execute(OriginalSapObject, "CancelReconciliation");
        }

        public ExternalReconciliationsParamsCollection GetReconciliationList(ExternalReconciliationFilterParams pIExternalReconciliationFilterParams)
        {
            SAPbobsCOM.ExternalReconciliationFilterParams _piexternalreconciliationfilterparams = (pIExternalReconciliationFilterParams as ExternalReconciliationFilterParamsSap).OriginalSapObject;
            var obj = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ExternalReconciliationsParamsCollection>(externalreconciliationsservice.GetReconciliationList(_piexternalreconciliationfilterparams), this);
            // Same pattern as GetReconciliation, but the lambda re-runs the list query with the
            // same filter.
            disposables.Add(new DisposeDecriptor() { BaseObject = obj, GetOriginSAPValueMethod = () => { return externalreconciliationsservice.GetReconciliationList(_piexternalreconciliationfilterparams); }, NameMethod = "GetReconciliationList" });
            Execute(OriginalSapObject, "GetReconciliationList");
            return obj;
        }

        public override void DisposeImp()
        {
            // Releases the COM service before clearing the field, since the release needs the live
            // reference.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return externalreconciliationsservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A direct cast, so passing an object that is not the SAP service throws
            // InvalidCastException and leaves the field unchanged.
            externalreconciliationsservice = (SAPbobsCOM.ExternalReconciliationsService)newObject;
        }
    }
}
