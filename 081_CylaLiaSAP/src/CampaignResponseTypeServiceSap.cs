/*
 * Adapts an SAP Business One DI API campaign response type service to the CylaLia.BaseLayer.DI
 * interface so callers can use it without touching SAPbobsCOM types. Each service method unwraps
 * wrapper arguments to their SAP objects through OriginalSapObject and calls the held COM service.
 * Any returned COM object is wrapped with Wrapper.GetWrapper, with this instance as its owner.
 * Get, add and list calls also record a DisposeDecriptor in disposables, holding a lambda that
 * repeats the same SAP call. Every service call then passes the SAP object and the method name to
 * Execute. DisposeImp releases the COM object through the common memory helper.
 */
using System;
using CylaLia.SAP;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute ties this class to the SAPbobsCOM service type it adapts.
    /// </summary>
    [Wrapper.Wraps(WrapperType =typeof(SAPbobsCOM.CampaignResponseTypeService))]
    class CampaignResponseTypeServiceSap : BaseCOMBridge ,CylaLia.BaseLayer.DI.CampaignResponseTypeService,CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Holds the live COM service object. It is null after DisposeImp runs, so any later call
        /// on this instance fails.
        /// </summary>
        private SAPbobsCOM.CampaignResponseTypeService campaignresponsetypeservice;
        public SAPbobsCOM.CampaignResponseTypeService OriginalSapObject
        {
            get { return campaignresponsetypeservice; }
            private set { campaignresponsetypeservice = value; }
        }
        public CampaignResponseTypeServiceSap(SAPbobsCOM.CampaignResponseTypeService __campaignresponsetypeservice)
        {
            campaignresponsetypeservice = __campaignresponsetypeservice;
        }
        /// <summary>
        /// Token is only stored and returned here, with no checks on its value.
        /// </summary>
        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
    
        /// <summary>
        /// The CylaLia enum is converted to the SAPbobsCOM enum before the call, and the result is
        /// wrapped with this instance as its owner.
        /// </summary>
        public object GetDataInterface(CylaLia.BaseLayer.DI.CampaignResponseTypeServiceDataInterfaces enumMSDI)
        {
            return Wrapper.Wrapper.GetWrapper(campaignresponsetypeservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CampaignResponseTypeServiceDataInterfaces>(enumMSDI)),this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(campaignresponsetypeservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(campaignresponsetypeservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        public CylaLia.BaseLayer.DI.CampaignResponseType GetResponseType(CylaLia.BaseLayer.DI.CampaignResponseTypeParams pICampaignResponseTypeParams)
        {
            // The 'as' cast yields null for any parameter object that is not a
            // CampaignResponseTypeParamsSap, so reading OriginalSapObject then throws
            // NullReferenceException.
            SAPbobsCOM.CampaignResponseTypeParams _picampaignresponsetypeparams = (pICampaignResponseTypeParams as CampaignResponseTypeParamsSap).OriginalSapObject;
            var rValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CampaignResponseType>(campaignresponsetypeservice.GetResponseType(_picampaignresponsetypeparams), this);
            // The descriptor keeps the wrapper, a lambda that runs GetResponseType again with the
            // same parameters, and the method name.
            disposables.Add(new DisposeDecriptor { BaseObject = rValue, GetOriginSAPValueMethod = () => { return campaignresponsetypeservice.GetResponseType(_picampaignresponsetypeparams); }, NameMethod = "GetResponseType" });
            this.Execute(this.OriginalSapObject,"GetResponseType");
            return rValue;
        }
        public CylaLia.BaseLayer.DI.CampaignResponseTypeParams AddResponseType(CylaLia.BaseLayer.DI.CampaignResponseType pICampaignResponseType)
        {
            // The argument must be a CampaignResponseTypeSap, or the member access throws on the
            // null that the cast returns.
            SAPbobsCOM.CampaignResponseType _picampaignresponsetype = (pICampaignResponseType as CampaignResponseTypeSap).OriginalSapObject;
            var rValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CampaignResponseTypeParams>(campaignresponsetypeservice.AddResponseType(_picampaignresponsetype), this);
            disposables.Add(new DisposeDecriptor { BaseObject = rValue, GetOriginSAPValueMethod = () => { return campaignresponsetypeservice.AddResponseType(_picampaignresponsetype); }, NameMethod = "AddResponseType" });
            this.Execute(this.OriginalSapObject,"AddResponseType");
            return rValue;
        }
        public void UpdateResponseType(CylaLia.BaseLayer.DI.CampaignResponseType pICampaignResponseType)
        {
            SAPbobsCOM.CampaignResponseType _picampaignresponsetype = (pICampaignResponseType as CampaignResponseTypeSap).OriginalSapObject;
            // Update and delete return nothing, so no disposable descriptor is recorded. Only
            // Execute follows the SAP call.
            campaignresponsetypeservice.UpdateResponseType(_picampaignresponsetype);
            this.Execute(this.OriginalSapObject,"UpdateResponseType");
        }
        public void DeleteResponseType(CylaLia.BaseLayer.DI.CampaignResponseTypeParams pICampaignResponseTypeParams)
        {
            SAPbobsCOM.CampaignResponseTypeParams _picampaignresponsetypeparams = (pICampaignResponseTypeParams as CampaignResponseTypeParamsSap).OriginalSapObject;
            campaignresponsetypeservice.DeleteResponseType(_picampaignresponsetypeparams);
            this.Execute(this.OriginalSapObject,"DeleteResponseType");
        }
        /// <summary>
        /// The list is wrapped as a CylaLia collection. Its descriptor can fetch it again through a
        /// lambda that takes no arguments.
        /// </summary>
        public CylaLia.BaseLayer.DI.CampaignResponseTypeParamsCollection GetResponseTypeList()
        {
            var rValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CampaignResponseTypeParamsCollection>(campaignresponsetypeservice.GetResponseTypeList(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = rValue, GetOriginSAPValueMethod = () => { return campaignresponsetypeservice.GetResponseTypeList(); }, NameMethod = "GetResponseTypeList" });
            this.Execute(this.OriginalSapObject,"GetResponseTypeList");
            return rValue;
        }
        #region IBaseSAP members
        /// <summary>
        /// The COM object is released first and the reference cleared second, so this wrapper keeps
        /// no released object.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return campaignresponsetypeservice;
        }
        public override void SetOriginalSapObject(Object newObject)
        {
            // The dynamic cast checks the object's type only at run time. Passing anything other
            // than a CampaignResponseTypeService throws on this assignment.
            campaignresponsetypeservice = (dynamic)newObject;
        }
        #endregion
    }
}
