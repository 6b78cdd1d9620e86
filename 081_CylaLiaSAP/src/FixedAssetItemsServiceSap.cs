/*
 * Wraps an SAP Business One COM fixed-asset items service behind the library's
 * FixedAssetItemsService interface and forwards each call to the held COM object. Wrapper
 * arguments are unwrapped to their COM originals before each call. COM results are wrapped again,
 * with this instance passed to the wrapper factory. Methods that return objects register a dispose
 * descriptor in the inherited disposables list. DisposeImp releases the COM object and nulls the
 * field, so later calls throw.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute names the COM type that this class wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(global::SAPbobsCOM.FixedAssetItemsService))]
    internal class FixedAssetItemsServiceSap : BaseCOMBridge, FixedAssetItemsService
    {
        private global::SAPbobsCOM.FixedAssetItemsService fixedassetitemsservice;
        public global::SAPbobsCOM.FixedAssetItemsService OriginalSapObject { get => this.fixedassetitemsservice; private set => this.fixedassetitemsservice = value; }

        /// <summary>
        /// The COM object is stored as given and null is not checked, so a null argument only fails
        /// once a method uses it.
        /// </summary>
        public FixedAssetItemsServiceSap(global::SAPbobsCOM.FixedAssetItemsService __fixedassetitemsservice)
        {
            this.fixedassetitemsservice = __fixedassetitemsservice;
        }

        private string token;
        public string Token { get => this.token; set => this.token = value; }

        public object GetDataInterface(FixedAssetItemsServiceDataInterfaces enumMSDI)
        {
            // ConvertEnum maps the library enum to the SAP enum, because the COM method accepts
            // only its own enum type.
            global::SAPbobsCOM.FixedAssetItemsServiceDataInterfaces _enummsdi = global::CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.FixedAssetItemsServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper(fixedassetitemsservice.GetDataInterface(_enummsdi), this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(fixedassetitemsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(fixedassetitemsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public FixedAssetValuesParamsCollection GetAssetValuesList(FixedAssetValuesParams pIFixedAssetValuesParams)
        {
            // The argument must be a FixedAssetValuesParamsSap; any other implementation, or null,
            // makes the as cast give null, and reading OriginalSapObject then throws
            // NullReferenceException.
            global::SAPbobsCOM.FixedAssetValuesParams _pifixedassetvaluesparams = (pIFixedAssetValuesParams as FixedAssetValuesParamsSap).OriginalSapObject;
            dynamic ret = Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.FixedAssetValuesParamsCollection>(fixedassetitemsservice.GetAssetValuesList(_pifixedassetvaluesparams), this);
            // The descriptor pairs the returned wrapper with a lambda that repeats the same COM
            // call on the captured unwrapped parameters, tagged with this method's name.
            this.disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = ret,
                GetOriginSAPValueMethod = () => this.fixedassetitemsservice.GetAssetValuesList(_pifixedassetvaluesparams),
                NameMethod = nameof(GetAssetValuesList)
            });
            // Execute receives the COM object and the method name only after the COM call has
            // returned.
            Execute(this.OriginalSapObject, nameof(GetAssetValuesList));
            return ret;
        }

        public FixedAssetEndBalance GetAssetEndBalance(FixedAssetValuesParams pIFixedAssetValuesParams)
        {
            global::SAPbobsCOM.FixedAssetValuesParams _pifixedassetvaluesparams = (pIFixedAssetValuesParams as FixedAssetValuesParamsSap).OriginalSapObject;
            dynamic ret = Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.FixedAssetEndBalance>(fixedassetitemsservice.GetAssetEndBalance(_pifixedassetvaluesparams), this);
            this.disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = ret,
                GetOriginSAPValueMethod = () => this.fixedassetitemsservice.GetAssetEndBalance(_pifixedassetvaluesparams),
                NameMethod = nameof(GetAssetEndBalance)
            });
            Execute(this.OriginalSapObject, nameof(GetAssetEndBalance));
            return ret;
        }

        public void UpdateAssetEndBalance(FixedAssetValuesParams pIFixedAssetValuesParams, FixedAssetEndBalance pIFixedAssetEndBalance)
        {
            global::SAPbobsCOM.FixedAssetValuesParams _pifixedassetvaluesparams = (pIFixedAssetValuesParams as FixedAssetValuesParamsSap).OriginalSapObject;
            // Both arguments are unwrapped under the same cast rule; the update returns nothing,
            // so no descriptor is registered.
            global::SAPbobsCOM.FixedAssetEndBalance _pifixedassetendbalance = (pIFixedAssetEndBalance as FixedAssetEndBalanceSap).OriginalSapObject;
            fixedassetitemsservice.UpdateAssetEndBalance(_pifixedassetvaluesparams, _pifixedassetendbalance);
            Execute(this.OriginalSapObject, nameof(UpdateAssetEndBalance));
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.fixedassetitemsservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion checks the type only at run time, so an object that is not
            // the SAP service fails here.
            fixedassetitemsservice = (dynamic)newObject;
        }
    }
}
