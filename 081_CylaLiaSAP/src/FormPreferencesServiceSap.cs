  /*
   * Adapts the SAPbobsCOM FormPreferencesService to the CylaLia.BaseLayer.DI interface. Each call
   * unwraps CylaLia argument wrappers to their SAP objects and forwards them to the held COM
   * service. Any returned object is wrapped through Wrapper.GetWrapper with this instance as
   * parent. The two column-preference calls then pass the service and their method name to the
   * inherited Execute. All methods share the one held COM object, which DisposeImp releases and
   * clears, so calls after disposal fail on a null reference.
   */
  using System;
namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.FormPreferencesService))]
    internal class FormPreferencesServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge,CylaLia.BaseLayer.DI.FormPreferencesService, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        private SAPbobsCOM.FormPreferencesService formpreferencesservice;
        public SAPbobsCOM.FormPreferencesService OriginalSapObject
        {
            get
            {
                return formpreferencesservice;
            }
            private set
            {
                formpreferencesservice = value;
            }
        }

        public FormPreferencesServiceSap(SAPbobsCOM.FormPreferencesService __formpreferencesservice)
        {
            formpreferencesservice = __formpreferencesservice;
        }
        #region Custom

        private string token;
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }


        #endregion
        #region Generated

        public object GetDataInterface(CylaLia.BaseLayer.DI.FormPreferencesServiceDataInterfaces enumMSDI)
        {
            // The BaseLayer enum is mapped to the SAP enum by ConvertEnum before the COM call,
            // since the COM method only accepts its own enum type.
            SAPbobsCOM.FormPreferencesServiceDataInterfaces _tmpSAP_enumMSDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.FormPreferencesServiceDataInterfaces>(enumMSDI);
            var ret = Wrapper.Wrapper.GetWrapper(formpreferencesservice.GetDataInterface(_tmpSAP_enumMSDI), this);
            return (ret);

        }


        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            var ret = Wrapper.Wrapper.GetWrapper(formpreferencesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
            return (ret);

        }


        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            var ret = Wrapper.Wrapper.GetWrapper(formpreferencesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
            return (ret);

        }


        public CylaLia.BaseLayer.DI.ColumnsPreferences GetColumnsPreferences(CylaLia.BaseLayer.DI.ColumnsPreferencesParams pIColumnsPreferencesParams)
        {
            // The argument must be a ColumnsPreferencesParamsSap; any other implementation makes
            // the `as` cast yield null, and reading OriginalSapObject then throws a
            // NullReferenceException.
            SAPbobsCOM.ColumnsPreferencesParams _picolumnspreferencesparams = (pIColumnsPreferencesParams as CylaLia.SAP.ColumnsPreferencesParamsSap).OriginalSapObject;
            var ret = Wrapper.Wrapper.GetWrapper(formpreferencesservice.GetColumnsPreferences(_picolumnspreferencesparams), this);
            // Registers the wrapped result in the inherited disposables list with a lambda that
            // repeats the same COM call on the same params, plus the method name.
            disposables.Add(new SAP.BaseCom.DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => formpreferencesservice.GetColumnsPreferences(_picolumnspreferencesparams), NameMethod = "GetColumnsPreferences" });
            Execute(OriginalSapObject, "GetColumnsPreferences");
            return ret;

        }


        public void UpdateColumnsPreferences(CylaLia.BaseLayer.DI.ColumnsPreferencesParams pIColumnsPreferencesParams, CylaLia.BaseLayer.DI.ColumnsPreferences pIColumnsPreferences)
        {
            SAPbobsCOM.ColumnsPreferencesParams _picolumnspreferencesparams = (pIColumnsPreferencesParams as CylaLia.SAP.ColumnsPreferencesParamsSap).OriginalSapObject;
            // Both arguments follow the same rule: each must be the Sap wrapper type, or the
            // property access throws.
            SAPbobsCOM.ColumnsPreferences _picolumnspreferences = (pIColumnsPreferences as CylaLia.SAP.ColumnsPreferencesSap).OriginalSapObject;

            formpreferencesservice.UpdateColumnsPreferences(_picolumnspreferencesparams, _picolumnspreferences);
            Execute(OriginalSapObject, "UpdateColumnsPreferences");

        }


        #endregion

        public override void DisposeImp()
        {
            // Releases the COM reference first, then clears it through the private setter, so
            // GetOriginalSapObject returns null afterwards.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {
            return formpreferencesservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object that is not a
            // FormPreferencesService throws there rather than at compile time.
            formpreferencesservice = (dynamic)newObject;
        }

    }
}
