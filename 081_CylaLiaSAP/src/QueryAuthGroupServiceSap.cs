/*
 * Wraps an SAPbobsCOM.QueryAuthGroupService COM object behind the
 * CylaLia.BaseLayer.DI.QueryAuthGroupService interface. Each interface method takes the SAP object
 * out of any CylaLia argument through the concrete wrapper's OriginalSapObject, calls the COM
 * service, and wraps any returned COM object with Wrapper.GetWrapper, passing this wrapper as
 * owner. Methods that return a group or a list also record a DisposeDecriptor in the inherited
 * disposables list, then call the inherited Execute with the method name. DisposeImp releases the
 * COM object and clears the reference.
 */
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.QueryAuthGroupService))]
    class QueryAuthGroupServiceSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.QueryAuthGroupService, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Every interface method calls through this field; DisposeImp sets it to null via
        /// OriginalSapObject's private setter.
        /// </summary>
        private SAPbobsCOM.QueryAuthGroupService queryauthgroupservice;

        public SAPbobsCOM.QueryAuthGroupService OriginalSapObject
        {
            get
            {
                return queryauthgroupservice;
            }
            private set
            {
                queryauthgroupservice = value;
            }
        }

        public QueryAuthGroupServiceSap(SAPbobsCOM.QueryAuthGroupService __queryauthgroupservice)
        {
            queryauthgroupservice = __queryauthgroupservice;
        }

        private string token;
        public string Token { get => token; set => token = value; }
        #region Implementation of CylaLia.BaseLayer.DI.QueryAuthGroupService

        /// <summary>
        /// ConvertEnum turns the CylaLia enum value into the SAPbobsCOM enum of the same name, and
        /// the wrapped result is returned as object, so the caller must cast it.
        /// </summary>
        public object GetDataInterface(CylaLia.BaseLayer.DI.QueryAuthGroupServiceDataInterfaces enumMSDI)
        {
            var enumMSDI_ = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.QueryAuthGroupServiceDataInterfaces>(enumMSDI);
            var _result = Wrapper.Wrapper.GetWrapper(queryauthgroupservice.GetDataInterface(enumMSDI_), this);

            return _result;
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            var _result = Wrapper.Wrapper.GetWrapper(queryauthgroupservice.GetDataInterfaceFromXMLFile(bstrFileName), this);

            return _result;
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            var _result = Wrapper.Wrapper.GetWrapper(queryauthgroupservice.GetDataInterfaceFromXMLString(bstrXMLString), this);

            return _result;
        }
        public CylaLia.BaseLayer.DI.QueryAuthGroup AddQueryAuthGroup(CylaLia.BaseLayer.DI.QueryAuthGroup pIQueryAuthGroup)
        {
            // The as-cast yields null for any QueryAuthGroup that is not a QueryAuthGroupSap, and
            // reading OriginalSapObject on null throws NullReferenceException, so only objects
            // built by this SAP layer may be passed.
            var _piqueryauthgroup = (pIQueryAuthGroup as QueryAuthGroupSap).OriginalSapObject;

            var _result = Wrapper.Wrapper.GetWrapper((((queryauthgroupservice.AddQueryAuthGroup(_piqueryauthgroup)))), this);
            // The descriptor's lambda calls AddQueryAuthGroup again with the same SAP argument
            // each time it is invoked; it holds a way to repeat the call, not the stored result.
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = _result, GetOriginSAPValueMethod = () => queryauthgroupservice.AddQueryAuthGroup(_piqueryauthgroup), NameMethod = "AddQueryAuthGroup" });
            // Execute runs only after the COM call has returned and its result has been wrapped
            // and recorded.
            Execute(OriginalSapObject, "AddQueryAuthGroup");
            return _result;
        }
        public CylaLia.BaseLayer.DI.QueryAuthGroup GetQueryAuthGroup(CylaLia.BaseLayer.DI.QueryAuthGroupParams pIQueryAuthGroupParams)
        {
            var _piqueryauthgroupparams = (pIQueryAuthGroupParams as QueryAuthGroupParamsSap).OriginalSapObject;

            var _result = Wrapper.Wrapper.GetWrapper((((queryauthgroupservice.GetQueryAuthGroup(_piqueryauthgroupparams)))), this);
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = _result, GetOriginSAPValueMethod = () => queryauthgroupservice.GetQueryAuthGroup(_piqueryauthgroupparams), NameMethod = "GetQueryAuthGroup" });
            Execute(OriginalSapObject, "GetQueryAuthGroup");
            return _result;
        }
        public CylaLia.BaseLayer.DI.QueryAuthGroupCollection GetQueryAuthGroupList()
        {
            var _result = Wrapper.Wrapper.GetWrapper((((queryauthgroupservice.GetQueryAuthGroupList()))), this);
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = _result, GetOriginSAPValueMethod = () => queryauthgroupservice.GetQueryAuthGroupList(), NameMethod = "GetQueryAuthGroupList" });
            Execute(OriginalSapObject, "GetQueryAuthGroupList");
            return _result;
        }
        /// <summary>
        /// Update and Remove return nothing, so they record no DisposeDecriptor and only call the
        /// service and then Execute.
        /// </summary>
        public void UpdateQueryAuthGroup(CylaLia.BaseLayer.DI.QueryAuthGroup pIQueryAuthGroup)
        {
            var _piqueryauthgroup = (pIQueryAuthGroup as QueryAuthGroupSap).OriginalSapObject;

            queryauthgroupservice.UpdateQueryAuthGroup(_piqueryauthgroup);
            Execute(OriginalSapObject, "UpdateQueryAuthGroup");
        }
        public void RemoveQueryAuthGroup(CylaLia.BaseLayer.DI.QueryAuthGroupParams pIQueryAuthGroupParams)
        {
            var _piqueryauthgroupparams = (pIQueryAuthGroupParams as QueryAuthGroupParamsSap).OriginalSapObject;

            queryauthgroupservice.RemoveQueryAuthGroup(_piqueryauthgroupparams);
            Execute(OriginalSapObject, "RemoveQueryAuthGroup");
        }

		#endregion Implementation of CylaLia.BaseLayer.DI.QueryAuthGroupService
		#region Override of BaseCOM
		/// <summary>
		/// After the COM object is released the field is null, so any later interface call on this
		/// wrapper throws NullReferenceException.
		/// </summary>
		public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return queryauthgroupservice;
        }

        /// <summary>
        /// The direct cast throws InvalidCastException for any object that is not a
        /// QueryAuthGroupService, whereas the constructor stores its argument unchecked.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            queryauthgroupservice = (SAPbobsCOM.QueryAuthGroupService)newObject;
        }
		#endregion Override of BaseCOM
	}
}
