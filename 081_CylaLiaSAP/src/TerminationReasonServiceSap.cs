/*
 * Wraps the SAPbobsCOM TerminationReasonService COM object behind the TerminationReasonService
 * interface. Each call unwraps its argument to the underlying SAP object and forwards it to the
 * COM service. It wraps any result through Wrapper.GetWrapper with this object as parent, then
 * calls Execute with the operation name. Get, Add and GetList also record each result in
 * disposables, together with a delegate that repeats the same COM call. DisposeImp releases the
 * COM object and clears the reference that every method uses.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Contracts;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TerminationReasonService))]
    class TerminationReasonServiceSap:BaseCOMBridge, TerminationReasonService
    {
        #region Implementation
        /// <summary>
        /// The one COM reference that every method and the OriginalSapObject property share. It
        /// becomes null after DisposeImp, so any later call throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.TerminationReasonService terminationreasonservice = null;
        public SAPbobsCOM.TerminationReasonService OriginalSapObject
        {
            get
            {
                return this.terminationreasonservice;
            }
            private set
            {
                this.terminationreasonservice = value;
            }
        }
  
        /// <summary>
        /// Stores the COM service as given, with no null check.
        /// </summary>
        public TerminationReasonServiceSap(SAPbobsCOM.TerminationReasonService __terminationreasonservice)
        {
            this.terminationreasonservice = __terminationreasonservice;
        }
        private string token;
        /// <summary>
        /// Stored as given with no checks.
        /// </summary>
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }
        public object GetDataInterface(TerminationReasonServiceDataInterfaces enumMSDI)
        {
            // The wrapper enum is mapped onto the SAP enum before the call. The wrapped result is
            // not added to disposables, unlike the results of Get, Add and GetList.
            SAPbobsCOM.TerminationReasonServiceDataInterfaces __enumMSDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TerminationReasonServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper(this.terminationreasonservice.GetDataInterface(__enumMSDI), this);
        }
        
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(this.terminationreasonservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(this.terminationreasonservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        
        public TerminationReason Get(TerminationReasonParams pITerminationReasonParams)
        {
            // The as-cast yields null for null or for any implementation other than
            // TerminationReasonParamsSap, so such an argument throws NullReferenceException here.
            SAPbobsCOM.TerminationReasonParams _piterminationreasonparams = (pITerminationReasonParams as TerminationReasonParamsSap).OriginalSapObject;
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TerminationReason>(this.terminationreasonservice.Get(_piterminationreasonparams), this);
            // The delegate captures the same unwrapped params, so calling it reruns the identical
            // COM Get instead of returning the cached result.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => this.terminationreasonservice.Get(_piterminationreasonparams), NameMethod = "Get" });
            Execute(this.OriginalSapObject, "Get");
            return result;
        }
        
        public TerminationReasonParams Add(TerminationReason pITerminationReason)
        {
            SAPbobsCOM.TerminationReason _piterminationreason = (pITerminationReason as TerminationReasonSap).OriginalSapObject;
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TerminationReasonParams>(this.terminationreasonservice.Add(_piterminationreason), this);
            // As in Get, the delegate repeats Add with the same captured object.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => this.terminationreasonservice.Add(_piterminationreason), NameMethod = "Add" });
            Execute(this.OriginalSapObject, "Add");
            return result;
        }
        
        public void Update(TerminationReason pITerminationReason)
        {
            SAPbobsCOM.TerminationReason _piterminationreason = (pITerminationReason as TerminationReasonSap).OriginalSapObject;
            // Update returns nothing, so nothing is wrapped or registered in disposables.
            this.terminationreasonservice.Update(_piterminationreason);
            Execute(this.OriginalSapObject, "Update");
        }
        
        public void Delete(TerminationReasonParams pITerminationReasonParams)
        {
            SAPbobsCOM.TerminationReasonParams _piterminationreasonparams = (pITerminationReasonParams as TerminationReasonParamsSap).OriginalSapObject;
            this.terminationreasonservice.Delete(_piterminationreasonparams);
            Execute(this.OriginalSapObject, "Delete");
        }
        
        public TerminationReasonParamsCollection GetList()
        {
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TerminationReasonParamsCollection>(this.terminationreasonservice.GetList(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => this.terminationreasonservice.GetList(), NameMethod = "GetList" });
            Execute(this.OriginalSapObject, "GetList");
            return result;
        }

        #region Implementacja
        /// <summary>
        /// The release comes before the reference is nulled because nulling first would pass null
        /// to ReleaseCOMObject.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
       {
           return this.terminationreasonservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked only at run time, so an object that does not convert to
            // the SAP service type fails here rather than at compile time.
            this.terminationreasonservice = (dynamic)newObject;
        }
        #endregion
        #endregion
    }
}
