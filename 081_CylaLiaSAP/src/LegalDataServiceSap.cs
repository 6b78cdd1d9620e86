/*
 * Adapts a SAPbobsCOM LegalDataService COM object to the LegalDataService interface by holding the
 * COM instance and forwarding each call to it. Wrapper arguments are unwrapped to their COM
 * objects, and COM results are wrapped again through Wrapper.GetWrapper with this service as
 * parent. Add and Get also record their result in the inherited disposables list with a lambda
 * that repeats the COM call. Add, Update and Get then pass the COM object and the method name to
 * Execute.
 */
#pragma warning disable  SA0001,S3925
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.LegalDataService))]
    internal class LegalDataServiceSap : BaseCOMBridge, LegalDataService, IBaseSap
    {
        private SAPbobsCOM.LegalDataService legaldataservice;
        private string _Token;        

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, so the field no longer
            // points at a released object.
            Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null;
        }      

        public override object GetOriginalSapObject()      {
            object res=null;
            res= this.legaldataservice;
            return res;
        }       

        public override void SetOriginalSapObject(object newObject)    {
            // Because the value goes through dynamic, its type is checked only at run time.
            legaldataservice = (dynamic)newObject;
        }        
        public LegalDataServiceSap(SAPbobsCOM.LegalDataService __legaldataservice)
        {
            this.legaldataservice = __legaldataservice;
        }
        public SAPbobsCOM.LegalDataService OriginalSapObject
        {
            get
            {
                return this.legaldataservice;
            }
            private set {
                legaldataservice = value;
            }
        }
        public string Token
        {
            get
            {
                return _Token;
            }
            set   {
                _Token = value;
            }
        }
        public object GetDataInterface(LegalDataServiceDataInterfaces enumMSDI)
        {
            object res;
            // The wrapper enum is converted to its SAPbobsCOM counterpart before the COM call.
            res = Wrapper.Wrapper.GetWrapper(this.legaldataservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.LegalDataServiceDataInterfaces>(enumMSDI)), this); return res;
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            object res;
            res = Wrapper.Wrapper.GetWrapper(this.legaldataservice.GetDataInterfaceFromXMLFile(bstrFileName), this); return res;
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            object res;
            res = Wrapper.Wrapper.GetWrapper(this.legaldataservice.GetDataInterfaceFromXMLString(bstrXMLString), this); return res;
        }
        public LegalDataParams Add(LegalData pILegalData)
        {
            dynamic res;
            // The as cast yields null for a LegalData that is not a LegalDataSap, so reading
            // OriginalSapObject then throws; Update and Get have the same precondition.
            var _pilegaldata = (pILegalData as LegalDataSap).OriginalSapObject;
            res = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.LegalDataParams>(this.legaldataservice.Add(_pilegaldata), this); 
            // When invoked, the lambda calls Add again with the same captured COM argument.
            this.disposables.Add(new DisposeDecriptor
            {
                BaseObject = res,
                GetOriginSAPValueMethod = () => legaldataservice.Add(_pilegaldata),
                NameMethod = "Add"
            });
            // Execute is reached only if the COM Add call did not throw.
            Execute(this.OriginalSapObject, "Add"); return res;
        }        
        public void Update(LegalData pILegalData)
        {
            var _pilegaldata = (pILegalData as LegalDataSap).OriginalSapObject;
            this.legaldataservice.Update(_pilegaldata);
            Execute(this.OriginalSapObject, "Update");
        }
        public LegalData Get(LegalDataParams pILegalDataParams)
        {
            dynamic res;
            var _pilegaldataparams = (pILegalDataParams as LegalDataParamsSap).OriginalSapObject;
            res = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.LegalData>(this.legaldataservice.Get(_pilegaldataparams), this); 
            this.disposables.Add(new DisposeDecriptor
            {
                BaseObject = res,
                GetOriginSAPValueMethod = () => legaldataservice.Get(_pilegaldataparams),
                NameMethod = "Get"
            });
            Execute(this.OriginalSapObject, "Get"); return res;
        }               
    }
}
#pragma warning restore SA0001,S3925
