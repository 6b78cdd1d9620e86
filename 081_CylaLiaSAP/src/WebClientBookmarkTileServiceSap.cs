/*
 * Wraps a SAPbobsCOM WebClientBookmarkTileService COM object behind the CylaLia
 * WebClientBookmarkTileService interface and forwards each call to it. Wrapper arguments are
 * unwrapped to their COM objects through OriginalSapObject before the call, and COM results are
 * wrapped again by Wrapper.GetWrapper with this instance as parent. Get, Add and GetList record a
 * DisposeDecriptor in the inherited disposables list whose lambda can call the same COM method
 * again. Get, Add, Update, Delete and GetList each end by passing the COM object and method name
 * to the inherited Execute, and DisposeImp releases the COM object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientBookmarkTileService))]
    [Log]
    internal class WebClientBookmarkTileServiceSap : BaseCOMBridge, WebClientBookmarkTileService
    {
        /// <summary>
        /// Stores the caller's COM object through the private setter, so this instance takes it
        /// over and DisposeImp later releases it.
        /// </summary>
        public WebClientBookmarkTileServiceSap(SAPbobsCOM.WebClientBookmarkTileService __webclientbookmarktileservice)
        {
            OriginalSapObject = __webclientbookmarktileservice;
        }

        private string sru;

        public string Token
        {
            get
            {
                return sru;
            }
            set
            {
                sru = value;
            }
        }

        private SAPbobsCOM.WebClientBookmarkTileService webclientbookmarktileservice;

        /// <summary>
        /// Hides the base property with a typed one; GetOriginalSapObject and SetOriginalSapObject
        /// use the same backing field, so both views stay in step.
        /// </summary>
        public new SAPbobsCOM.WebClientBookmarkTileService OriginalSapObject
        {
            get
            {
                return webclientbookmarktileservice;
            }
            private set
            {
                webclientbookmarktileservice = value;
            }
        }

        public object GetDataInterface(WebClientBookmarkTileServiceDataInterfaces enumMSDI)
        {
            // The interface enum is mapped to the COM enum by ConvertEnum before the COM call.
            SAPbobsCOM.WebClientBookmarkTileServiceDataInterfaces _enummsdi = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WebClientBookmarkTileServiceDataInterfaces>((object)enumMSDI);
            // The dynamic cast makes GetWrapper's overload be chosen from the runtime type of the
            // returned COM object.
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper((dynamic)this.webclientbookmarktileservice.GetDataInterface(_enummsdi), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper((dynamic)this.webclientbookmarktileservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper((dynamic)this.webclientbookmarktileservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public WebClientBookmarkTile Get(WebClientBookmarkTileParams pIWebClientBookmarkTileParams)
        {
            // The argument must be a WebClientBookmarkTileParamsSap; any other type makes the
            // as-cast yield null, and reading OriginalSapObject then throws
            // NullReferenceException.
            SAPbobsCOM.WebClientBookmarkTileParams _piwebclientbookmarktileparams = ((object)pIWebClientBookmarkTileParams as WebClientBookmarkTileParamsSap).OriginalSapObject;
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientBookmarkTile>(OriginalSapObject.Get(_piwebclientbookmarktileparams), this);
            // The lambda reads the field when it runs and reuses the same unwrapped params, so it
            // calls Get on whatever COM object is held at that time.
            this.disposables.Add(new DisposeDecriptor{ BaseObject = result, GetOriginSAPValueMethod = () => webclientbookmarktileservice.Get(_piwebclientbookmarktileparams), NameMethod = "Get"});
            Execute(OriginalSapObject, "Get"); return result;
        }

        public WebClientBookmarkTileParams Add(WebClientBookmarkTile pIWebClientBookmarkTile)
        {
            SAPbobsCOM.WebClientBookmarkTile _piwebclientbookmarktile = ((object)pIWebClientBookmarkTile as WebClientBookmarkTileSap).OriginalSapObject;
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientBookmarkTileParams>(OriginalSapObject.Add(_piwebclientbookmarktile), this);
            this.disposables.Add(new DisposeDecriptor{ BaseObject = result, GetOriginSAPValueMethod = () => webclientbookmarktileservice.Add(_piwebclientbookmarktile), NameMethod = "Add"});
            Execute(OriginalSapObject, "Add"); return result;
        }

        public void Update(WebClientBookmarkTile pIWebClientBookmarkTile)
        {
            SAPbobsCOM.WebClientBookmarkTile _piwebclientbookmarktile = ((object)pIWebClientBookmarkTile as WebClientBookmarkTileSap).OriginalSapObject;
            // Update returns nothing, so no wrapper or DisposeDecriptor is made here.
            OriginalSapObject.Update(_piwebclientbookmarktile);
            Execute(OriginalSapObject, "Update");
        }

        public void Delete(WebClientBookmarkTileParams pIWebClientBookmarkTileParams)
        {
            SAPbobsCOM.WebClientBookmarkTileParams _piwebclientbookmarktileparams = ((object)pIWebClientBookmarkTileParams as WebClientBookmarkTileParamsSap).OriginalSapObject;
            OriginalSapObject.Delete(_piwebclientbookmarktileparams);
            Execute(OriginalSapObject, "Delete");
        }

        public WebClientBookmarkTileParamsCollection GetList()
        {
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientBookmarkTileParamsCollection>(OriginalSapObject.GetList(), this);
            this.disposables.Add(new DisposeDecriptor{ BaseObject = result, GetOriginSAPValueMethod = () => webclientbookmarktileservice.GetList(), NameMethod = "GetList"});
            Execute(OriginalSapObject, "GetList"); return result;
        }

        /// <summary>
        /// Releases the COM object and then clears the reference; later calls that go through
        /// OriginalSapObject meet null.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return webclientbookmarktileservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A non-null object that is not a WebClientBookmarkTileService throws
            // InvalidCastException here; null is accepted and clears the field.
            this.webclientbookmarktileservice = ((SAPbobsCOM.WebClientBookmarkTileService)(newObject));
        }
    }

}
