/*
 * Exposes an SAPbobsCOM.CampaignsService COM object through the base-layer CampaignsService
 * interface. Each operation takes the SAP object out of its argument's wrapper, calls the COM
 * service and then calls the inherited Execute with the COM object and the method name. Add, Get
 * and GetList wrap their results with Wrapper.GetWrapper, using this as the parent, and record
 * each result in the inherited disposables list. DisposeImp releases the COM object, and
 * SetOriginalSapObject can replace it.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using NLog;
using CylaLia.SAP.Wrapper;
using System.Dynamic;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CampaignsService))]
    class CampaignsServiceSap : global::CylaLia.SAP.BaseCom.BaseCOMBridge,global::CylaLia.BaseLayer.DI.CampaignsService
    {
        /// <summary>
        /// Backing field shared by every operation; it is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.CampaignsService campaignsservice;
        public SAPbobsCOM.CampaignsService OriginalSapObject
        {
            get
            {
                return campaignsservice;
            }
            private set
            {
                campaignsservice = value;
            }
        }

        public CampaignsServiceSap(SAPbobsCOM.CampaignsService __campaignsservice)
        {
            campaignsservice = __campaignsservice;
        }
        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        string token;
        public string Token { get { return token; } set { token = value; } }
        public object GetDataInterface(CampaignsServiceDataInterfaces enumMSDI)
        {
            // ConvertEnum maps the base-layer enum to the SAP enum. Unlike the results of Add, Get
            // and GetList, this result is not added to disposables.
            dynamic ret = Wrapper.Wrapper.GetWrapper(campaignsservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CampaignsServiceDataInterfaces>(enumMSDI)), this);
            
            return ret;
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            dynamic ret = Wrapper.Wrapper.GetWrapper(campaignsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
            
            return ret;
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            dynamic ret = Wrapper.Wrapper.GetWrapper(campaignsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
            
            return ret;
        }

        public CampaignParams Add(Campaign pICampaign)
        {
            // The argument must be a CampaignSap: for any other type, as yields null and reading
            // OriginalSapObject throws NullReferenceException before the COM call.
            SAPbobsCOM.Campaign _picampaign = ((object)pICampaign as global::CylaLia.SAP.CampaignSap).OriginalSapObject;
            dynamic ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CampaignParams>(campaignsservice.Add(_picampaign), this);
            // The descriptor holds the wrapper, the method name and a lambda that captures
            // _picampaign and calls campaignsservice.Add again each time it is invoked.
            disposables.Add(new global::CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => campaignsservice.Add(_picampaign), NameMethod = "Add" });
            // Runs only after the COM call has returned, so Execute is skipped when Add throws.
            Execute(OriginalSapObject, "Add");
            return ret;
        }

        public void Update(Campaign pICampaign)
        {
            SAPbobsCOM.Campaign _picampaign = ((object)pICampaign as global::CylaLia.SAP.CampaignSap).OriginalSapObject;
            // Update, Delete and Cancel return nothing, so there is no wrapper to create and
            // nothing is recorded in disposables.
            campaignsservice.Update(_picampaign); 
            Execute(OriginalSapObject, "Update");
        }

        public void Delete(CampaignParams pICampaignParams)
        {
            // Requires a CampaignParamsSap argument, for the same reason as in Add.
            SAPbobsCOM.CampaignParams _picampaignparams = ((object)pICampaignParams as global::CylaLia.SAP.CampaignParamsSap).OriginalSapObject;
            campaignsservice.Delete(_picampaignparams); 
            Execute(OriginalSapObject, "Delete");
        }

        public Campaign Get(CampaignParams pICampaignParams)
        {
            SAPbobsCOM.CampaignParams _picampaignparams = ((object)pICampaignParams as global::CylaLia.SAP.CampaignParamsSap).OriginalSapObject;
            dynamic ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Campaign>(campaignsservice.Get(_picampaignparams), this);
            disposables.Add(new global::CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => campaignsservice.Get(_picampaignparams), NameMethod = "Get" });
            Execute(OriginalSapObject, "Get");
            return ret;
        }

        public CampaignsParams GetList()
        {
            dynamic ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CampaignsParams>(campaignsservice.GetList(), this);
            // GetList has no argument, so the lambda simply repeats campaignsservice.GetList().
            disposables.Add(new global::CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => campaignsservice.GetList(), NameMethod = "GetList" });
            Execute(OriginalSapObject, "GetList");
            return ret;
        }

        public void Cancel(CampaignParams pICampaignParams)
        {
            SAPbobsCOM.CampaignParams _picampaignparams = ((object)pICampaignParams as global::CylaLia.SAP.CampaignParamsSap).OriginalSapObject;
            campaignsservice.Cancel(_picampaignparams); 
            Execute(OriginalSapObject, "Cancel");
        }


        public override void DisposeImp()
        {
            // The setter clears the field after the release, so any later call on this instance
            // works on null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return campaignsservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic assignment converts at run time and throws a RuntimeBinderException if
            // newObject is not a CampaignsService.
            campaignsservice = (dynamic)newObject;
        }
    }
}
