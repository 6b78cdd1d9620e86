using System;
using System.Runtime.Remoting;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    /// <summary>
    /// The InternalReconciliationsService object is used to manage the reconciliation of Open Transactions for a  selected Business Partner. The service allows retrieving and removing one or several Open Transactions.
    /// </summary>
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.InternalReconciliationsService))]
    internal class InternalReconciliationsServiceSap : BaseCOMBridge , CylaLia.BaseLayer.DI.InternalReconciliationsService
   {

        /// <summary>
        /// The native DI API service this wrapper forwards to; DisposeImp releases it and sets it
        /// to null, after which every member that calls through it fails.
        /// </summary>
        private SAPbobsCOM.InternalReconciliationsService internalreconciliationsservice;

        public SAPbobsCOM.InternalReconciliationsService OriginalSapObject
       {
          get { return internalreconciliationsservice;}
           private set { internalreconciliationsservice = value; }
     }

      /// <summary>
      /// The service handle is stored as given, without a null check; a null argument only fails on
      /// the first call that uses it.
      /// </summary>
      public InternalReconciliationsServiceSap(SAPbobsCOM.InternalReconciliationsService __internalreconciliationsservice) 
      {
         internalreconciliationsservice = __internalreconciliationsservice;
      }
        private string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// Metadata object handling
        /// </summary>
        /// <param name="enumMSDI">set method beeing called</param>
        /// <returns>when there is no return value -> the function returns NULL</returns>
        public object GetDataInterface(CylaLia.BaseLayer.DI.InternalReconciliationsServiceDataInterfaces enumMSDI)
        {
            
            SAPbobsCOM.InternalReconciliationsServiceDataInterfaces penumMSDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.InternalReconciliationsServiceDataInterfaces>(enumMSDI);
            dynamic _result = Wrapper.Wrapper.GetWrapper(internalreconciliationsservice.GetDataInterface( penumMSDI ),this);
            return _result;
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            
            dynamic _result = Wrapper.Wrapper.GetWrapper(internalreconciliationsservice.GetDataInterfaceFromXMLFile( bstrFileName ),this);
            return _result;
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            
            dynamic _result = Wrapper.Wrapper.GetWrapper(internalreconciliationsservice.GetDataInterfaceFromXMLString( bstrXMLString ),this);
            return _result;
        }

        /// <summary>
        /// The method gets the reconciliation parameters for the selected Business Partner.
        /// </summary>
        /// <param name="pIInternalReconciliationParams">The Internal Reconciliation Params object</param>
        /// <returns>The returned value is an object of Internal Reconciliation type</returns>
        public CylaLia.BaseLayer.DI.InternalReconciliation Get(CylaLia.BaseLayer.DI.InternalReconciliationParams pIInternalReconciliationParams)
        {
            // The 'as' cast yields null for any params object that is not an
            // InternalReconciliationParamsSap, so reading OriginalSapObject then throws
            // NullReferenceException instead of an invalid-cast error.
            SAPbobsCOM.InternalReconciliationParams _piinternalreconciliationparams = (pIInternalReconciliationParams as InternalReconciliationParamsSap).OriginalSapObject;
             dynamic _result = Wrapper.Wrapper.GetWrapper(internalreconciliationsservice.Get(_piinternalreconciliationparams),this);
             // The lambda captures the native params object so the same Get can be issued again
             // later to reload the wrapped result's native object; the params must therefore stay
             // valid as long as the result is tracked.
             disposables.Add(new DisposeDecriptor { NameMethod = "Get", BaseObject = (object)_result, GetOriginSAPValueMethod = () => internalreconciliationsservice.Get(_piinternalreconciliationparams) });
             // Runs after the native call has returned, so an exception thrown by the DI API skips
             // this step and leaves nothing recorded in disposables.
             Execute(OriginalSapObject, "Get");
             return _result;
        }

        /// <summary>
        /// The method creates, based on the selected parameter, accounting transactions. The structure of the return value is that of the Internal Reconciliation Params object.
        /// </summary>
        /// <param name="pIInternalReconciliationOpenTrans">The  Internal Reconciliation Open Trans object.</param>
        public CylaLia.BaseLayer.DI.InternalReconciliationParams Add(CylaLia.BaseLayer.DI.InternalReconciliationOpenTrans pIInternalReconciliationOpenTrans)
        {
            // Only an InternalReconciliationOpenTransSap is accepted; any other implementation of
            // the interface yields null here and fails on the OriginalSapObject access.
            SAPbobsCOM.InternalReconciliationOpenTrans _piinternalreconciliationopentrans = (pIInternalReconciliationOpenTrans as InternalReconciliationOpenTransSap).OriginalSapObject;
             dynamic _result = Wrapper.Wrapper.GetWrapper(internalreconciliationsservice.Add(_piinternalreconciliationopentrans),this);
             // Running this lambda again calls Add once more, which creates another reconciliation
             // rather than rereading the first one.
             disposables.Add(new DisposeDecriptor { NameMethod = "Add", BaseObject = (object)_result, GetOriginSAPValueMethod = () => internalreconciliationsservice.Add(_piinternalreconciliationopentrans) });
             Execute(OriginalSapObject, "Add");
             return _result;
        }

        /// <summary>
        /// The method Deletes the creation of transaction UDOs.
        /// </summary>
        /// <param name="pIInternalReconciliationParams">The Internal Reconciliation Params object.</param>
        public void Cancel(CylaLia.BaseLayer.DI.InternalReconciliationParams pIInternalReconciliationParams)
        {
            // Cancel returns nothing, so no result is wrapped or added to disposables; only
            // Execute follows the native call.
            SAPbobsCOM.InternalReconciliationParams _piinternalreconciliationparams = (pIInternalReconciliationParams as InternalReconciliationParamsSap).OriginalSapObject;
            internalreconciliationsservice.Cancel(_piinternalreconciliationparams);
            Execute(OriginalSapObject, "Cancel");
        }

        /// <summary>
        /// The method Gets Open Transaction structure object (not a regular document).
        /// </summary>
        /// <param name="pInternalReconciliationOpenTransParams">The Internal Reconciliation Open Transactions Params object.</param>
        /// <returns>The returned value is an object of Internal Reconciliation open Transactions  type</returns>
        public CylaLia.BaseLayer.DI.InternalReconciliationOpenTrans GetOpenTransactions(CylaLia.BaseLayer.DI.InternalReconciliationOpenTransParams pInternalReconciliationOpenTransParams)
        {
            SAPbobsCOM.InternalReconciliationOpenTransParams _pinternalreconciliationopentransparams = (pInternalReconciliationOpenTransParams as InternalReconciliationOpenTransParamsSap).OriginalSapObject;
             dynamic _result = Wrapper.Wrapper.GetWrapper(internalreconciliationsservice.GetOpenTransactions(_pinternalreconciliationopentransparams),this);
             // Tracked like Get, so the open-transactions structure can be fetched again with the
             // same params when its native object has to be reloaded.
             disposables.Add(new DisposeDecriptor { NameMethod = "GetOpenTransactions", BaseObject = (object)_result, GetOriginSAPValueMethod = () => internalreconciliationsservice.GetOpenTransactions(_pinternalreconciliationopentransparams) });
             Execute(OriginalSapObject, "GetOpenTransactions");
             return _result;
        }

        /// <summary>
        /// The method updates transactions ( when more than one transaction is selected, all behave the same), the accounting transactions are created according to the selected parameter.
        /// </summary>
        /// <param name="pIInternalReconciliation">The Internal Reconciliation object.</param>
        public void Update(CylaLia.BaseLayer.DI.InternalReconciliation pIInternalReconciliation)
        {
            // Update requires the object to be an InternalReconciliationSap, normally one returned
            // by Get; the native object it holds is passed on unchanged.
            SAPbobsCOM.InternalReconciliation _piinternalreconciliation = (pIInternalReconciliation as InternalReconciliationSap).OriginalSapObject;
            internalreconciliationsservice.Update(_piinternalreconciliation);
            Execute(OriginalSapObject, "Update");
        }

        /// <summary>
        /// The method requests cancellation approval, according to the configured process in the cancellation document template.
        /// </summary>
        /// <param name="pIInternalReconciliationParams">The Internal Reconciliation Params object.</param>
        public void RequestApproveCancellation(CylaLia.BaseLayer.DI.InternalReconciliationParams pIInternalReconciliationParams)
        {
            SAPbobsCOM.InternalReconciliationParams _piinternalreconciliationparams = (pIInternalReconciliationParams as InternalReconciliationParamsSap).OriginalSapObject;
            // Like Cancel and Update this has no return value, so nothing is registered for
            // reloading or release.
            internalreconciliationsservice.RequestApproveCancellation(_piinternalreconciliationparams);
            Execute(OriginalSapObject, "RequestApproveCancellation");
        }

      /// <summary>
      /// This method is called when wrapper is destroying object.
      /// </summary>
      public override void DisposeImp()
      {
         // Only the service handle is released here; the wrapped results recorded in disposables
         // are not touched by this method.
         CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
         // Setting the handle to null makes later calls through this wrapper fail rather than
         // reach a released COM object.
         OriginalSapObject = null;
         
      }

      public override object GetOriginalSapObject()
      {
          return internalreconciliationsservice;
      }

       public override void SetOriginalSapObject(object newObject)
       {
           // The dynamic conversion is checked at run time, so an object that is not an
           // InternalReconciliationsService throws when assigned here, not when the service is
           // next used.
           internalreconciliationsservice = (dynamic)newObject;
       }
   }
}
