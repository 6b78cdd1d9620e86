/*
 * Adapts the SAP Business One DI API web client form setting service to the CylaLia.BaseLayer.DI
 * interface by holding one SAP COM service object and forwarding each call to it. Arguments are
 * unwrapped to their SAP originals by casting them to the Sap wrapper classes. Results are wrapped
 * through Wrapper.GetWrapper with this bridge as owner. Each forwarding method then reports its
 * name to the inherited Execute. Get, Add and GetList also record a DisposeDecriptor in the
 * inherited disposables list.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WebClientFormSettingService))]
    class WebClientFormSettingServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientFormSettingService
	{
		private SAPbobsCOM.WebClientFormSettingService webclientformsettingservice;
		/// <summary>
		/// Backing field for Token; no other member of this class reads it.
		/// </summary>
		string sum;

        public SAPbobsCOM.WebClientFormSettingService OriginalSapObject
        {
            get
            {return webclientformsettingservice;}
            private set
            {webclientformsettingservice = value;}
        }


        /// <summary>
        /// The SAP object is stored as given; a null here is not caught until a forwarding method
        /// dereferences it.
        /// </summary>
        public WebClientFormSettingServiceSap(SAPbobsCOM.WebClientFormSettingService __webclientformsettingservice)
        {webclientformsettingservice = __webclientformsettingservice;}


		#region WebClientFormSettingService Members

		public string Token
		{
			set { sum = value; }
			get { return sum; }
		}
		public object GetDataInterface(CylaLia.BaseLayer.DI.WebClientFormSettingServiceDataInterfaces enumMSDI)
		{
			// Maps the CylaLia enum to the SAP enum of the same role before the SAP call, since
			// the COM method accepts only its own enum type.
			SAPbobsCOM.WebClientFormSettingServiceDataInterfaces _sapenumMSDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WebClientFormSettingServiceDataInterfaces>(enumMSDI);
			object returningObject = Wrapper.Wrapper.GetWrapper(webclientformsettingservice.GetDataInterface(_sapenumMSDI), this);
			return returningObject;
		}
		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			object returningObject = Wrapper.Wrapper.GetWrapper(webclientformsettingservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
			return returningObject;
		}
		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			object returningObject = Wrapper.Wrapper.GetWrapper(webclientformsettingservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
			return returningObject;
		}
		public CylaLia.BaseLayer.DI.WebClientFormSetting Get(CylaLia.BaseLayer.DI.WebClientFormSettingParams pIWebClientFormSettingParams)
		{
			// If the argument is not a WebClientFormSettingParamsSap, the as-cast yields null and
			// reading OriginalSapObject throws NullReferenceException before SAP is called.
			SAPbobsCOM.WebClientFormSettingParams _piwebclientformsettingparams = (pIWebClientFormSettingParams as WebClientFormSettingParamsSap).OriginalSapObject;
			dynamic returningObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientFormSetting>(webclientformsettingservice.Get(_piwebclientformsettingparams), this);
			// The descriptor keeps the wrapper together with a lambda that repeats the same SAP
			// call with the same captured parameters. Invoking that lambda therefore calls the
			// service a second time.
			disposables.Add(
				new DisposeDecriptor
				{
					BaseObject = returningObject,
					GetOriginSAPValueMethod = () => { return webclientformsettingservice.Get(_piwebclientformsettingparams); },
					NameMethod = "Get"
				}
			);
			Execute(OriginalSapObject, "Get");
			return returningObject;
		}
		public CylaLia.BaseLayer.DI.WebClientFormSettingParams Add(CylaLia.BaseLayer.DI.WebClientFormSetting pIWebClientFormSetting)
		{
			// The same as-cast rule applies here: only a WebClientFormSettingSap argument gets
			// through to SAP.
			SAPbobsCOM.WebClientFormSetting _piwebclientformsetting = (pIWebClientFormSetting as WebClientFormSettingSap).OriginalSapObject;
			dynamic returningObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientFormSettingParams>(webclientformsettingservice.Add(_piwebclientformsetting), this);
			disposables.Add(
				new DisposeDecriptor
				{
					BaseObject = returningObject,
					GetOriginSAPValueMethod = () => { return webclientformsettingservice.Add(_piwebclientformsetting); },
					NameMethod = "Add"
				}
			);
			Execute(OriginalSapObject, "Add");
			return returningObject;
		}
		public void Update(CylaLia.BaseLayer.DI.WebClientFormSetting pIWebClientFormSetting)
		{
			SAPbobsCOM.WebClientFormSetting _piwebclientformsetting = (pIWebClientFormSetting as WebClientFormSettingSap).OriginalSapObject;
			// Update and Delete return nothing, so unlike Get, Add and GetList they register no
			// disposable.
			webclientformsettingservice.Update(_piwebclientformsetting);
			Execute(OriginalSapObject, "Update");
		}
		public void Delete(CylaLia.BaseLayer.DI.WebClientFormSettingParams pIWebClientFormSettingParams)
		{
			SAPbobsCOM.WebClientFormSettingParams _piwebclientformsettingparams = (pIWebClientFormSettingParams as WebClientFormSettingParamsSap).OriginalSapObject;
			webclientformsettingservice.Delete(_piwebclientformsettingparams);
			Execute(OriginalSapObject, "Delete");
		}
		public CylaLia.BaseLayer.DI.WebClientFormSettingParamsCollection GetList()
		{
			dynamic returningObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientFormSettingParamsCollection>(webclientformsettingservice.GetList(), this);
			disposables.Add(
				new DisposeDecriptor
				{
					BaseObject = returningObject,
					GetOriginSAPValueMethod = () => { return webclientformsettingservice.GetList(); },
					NameMethod = "GetList"
				}
			);
			Execute(OriginalSapObject, "GetList");
			return returningObject;
		}
		#endregion
		public override void DisposeImp()
		{
			// After the COM object is released, the field is set to null, so any later call on
			// this bridge fails on a null reference.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{ return webclientformsettingservice;}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check to runtime, so an object of another type
			// throws on assignment rather than at compile time.
			webclientformsettingservice = (dynamic)newObject;
		}
	}
}
