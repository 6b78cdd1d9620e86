/*
 * Adapts an SAPbobsCOM WebClientPreferenceService COM object to the BaseLayer service interface.
 * Each public method unwraps BaseLayer arguments to their SAPbobsCOM objects, calls the held
 * service, wraps any result with Wrapper.GetWrapper using this instance as parent, and then calls
 * Execute with the method name. Get, Add and GetList also record a descriptor in disposables. The
 * held service is the shared state behind every call, and DisposeImp releases and nulls it, so no
 * method may be called after disposal.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(WebClientPreferenceService))]
	internal class WebClientPreferenceServiceSap : BaseCOMBridge, BaseLayer.DI.WebClientPreferenceService, IDisposable, BaseLayer.IBaseSap
	{
		/// <summary>
		/// The wrapped COM service. Every method calls through it, and the Get/Set overrides below
		/// read and replace it.
		/// </summary>
		private WebClientPreferenceService webclientpreferenceservice;
		private string token;

		public WebClientPreferenceService OriginalSapObject
		{
			get
			{
				return webclientpreferenceservice;
			}
			private set
			{
				webclientpreferenceservice = value;
			}
		}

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

		public WebClientPreferenceServiceSap(WebClientPreferenceService __webclientpreferenceservice)
		{
			webclientpreferenceservice = __webclientpreferenceservice;
		}

		public object GetDataInterface(BaseLayer.DI.WebClientPreferenceServiceDataInterfaces enumMSDI)
		{
			// The BaseLayer enum is converted to its SAPbobsCOM counterpart before the call. The
			// returned data interface is wrapped but, unlike Get, is not recorded in disposables.
			SAPbobsCOM.WebClientPreferenceServiceDataInterfaces piwebclientpreferenceservicedatainterfaces = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WebClientPreferenceServiceDataInterfaces>(enumMSDI);
			object wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(webclientpreferenceservice.GetDataInterface(piwebclientpreferenceservicedatainterfaces), this);
			return wrapper;
		}

		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			object wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(webclientpreferenceservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
			return wrapper;
		}

		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			object wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(webclientpreferenceservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
			return wrapper;
		}

		public BaseLayer.DI.WebClientPreference Get(BaseLayer.DI.WebClientPreferenceParams pIWebClientPreferenceParams)
		{
			// The argument must be a WebClientPreferenceParamsSap, since only its
			// OriginalSapObject is passed to SAP.
			SAPbobsCOM.WebClientPreferenceParams _piwebclientpreferenceparams = (pIWebClientPreferenceParams as WebClientPreferenceParamsSap).OriginalSapObject;
			dynamic wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(webclientpreferenceservice.Get(_piwebclientpreferenceparams), this);
			// The descriptor's lambda repeats the same Get with the captured params rather than
			// storing the result, so its holder can re-run the call by the name "Get".
			disposables.Add(new DisposeDecriptor
			{
				BaseObject = wrapper,
				GetOriginSAPValueMethod = () => webclientpreferenceservice.Get(_piwebclientpreferenceparams),
				NameMethod = "Get"
			});
			// Runs only after the SAP call has returned without throwing.
			Execute(OriginalSapObject, "Get");
			return wrapper;
		}

		public BaseLayer.DI.WebClientPreferenceParams Add(BaseLayer.DI.WebClientPreference pIWebClientPreference)
		{
			SAPbobsCOM.WebClientPreference _piwebclientpreference = (pIWebClientPreference as WebClientPreferenceSap).OriginalSapObject;
			// The wrapper is dynamic, so its conversion to the declared return type happens at run
			// time and throws a binder exception if the wrapper is not a
			// WebClientPreferenceParams.
			dynamic wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(webclientpreferenceservice.Add(_piwebclientpreference), this);
			disposables.Add(new DisposeDecriptor
			{
				BaseObject = wrapper,
				GetOriginSAPValueMethod = () => webclientpreferenceservice.Add(_piwebclientpreference),
				NameMethod = "Add"
			});
			Execute(OriginalSapObject, "Add");
			return wrapper;
		}

		public void Update(BaseLayer.DI.WebClientPreference pIWebClientPreference)
		{
			SAPbobsCOM.WebClientPreference piwebclientpreference = (pIWebClientPreference as WebClientPreferenceSap).OriginalSapObject;
			// Update and Delete return nothing, so no wrapper or descriptor is created.
			webclientpreferenceservice.Update(piwebclientpreference);
			Execute(OriginalSapObject, "Update");
		}

		public void Delete(BaseLayer.DI.WebClientPreferenceParams pIWebClientPreferenceParams)
		{
			SAPbobsCOM.WebClientPreferenceParams piwebclientpreferenceparams = (pIWebClientPreferenceParams as WebClientPreferenceParamsSap).OriginalSapObject;
			webclientpreferenceservice.Delete(piwebclientpreferenceparams);
			Execute(OriginalSapObject, "Delete");
		}

		public BaseLayer.DI.WebClientPreferenceParamsCollection GetList()
		{
			dynamic wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(webclientpreferenceservice.GetList(), this);
			disposables.Add(new DisposeDecriptor
			{
				BaseObject = wrapper,
				GetOriginSAPValueMethod = () => webclientpreferenceservice.GetList(),
				NameMethod = "GetList"
			});
			Execute(OriginalSapObject, "GetList");
			return wrapper;
		}

		public override void DisposeImp()
		{
			// Releases the COM reference before clearing the field through the private setter.
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return webclientpreferenceservice;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// Throws InvalidCastException if newObject is not a WebClientPreferenceService.
			webclientpreferenceservice = (WebClientPreferenceService)newObject;
		}
	}
}
