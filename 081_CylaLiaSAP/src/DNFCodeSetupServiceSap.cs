/*
 * Wraps a SAP Business One DI API DNF code setup service behind the library's own
 * DNFCodeSetupService interface. Each call takes the library-side wrappers passed in and pulls out
 * their COM objects through OriginalSapObject, then forwards the call to the held service. Results
 * are wrapped by Wrapper.GetWrapper with this instance as parent, and each wrapped result is
 * recorded in disposables. Every data call ends by passing the service and the method name to
 * Execute. DisposeImp releases the COM object, and Get/SetOriginalSapObject let the base class
 * read or replace it.
 */
namespace CylaLia.SAP
{
	using System;using PostSharp.Patterns.Diagnostics;using System.Runtime.CompilerServices;using System.Collections.Generic;
	using CylaLia.SAP.BaseCom;

	[global::CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(global::SAPbobsCOM.DNFCodeSetupService))]
	internal class DNFCodeSetupServiceSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.DNFCodeSetupService
	{
        /// <summary>
        /// The wrapped COM service, which all methods use. DisposeImp sets it to null, so the
        /// instance must not be called after disposal.
        /// </summary>
        private global::SAPbobsCOM.DNFCodeSetupService dnfcodesetupservice;

		/// <summary>
		/// Only stored and returned by Token; nothing in this class reads it.
		/// </summary>
		private string token;
		public global::SAPbobsCOM.DNFCodeSetupService OriginalSapObject
		{
			get
			{
				return dnfcodesetupservice;
			} 
			private set
			{
				dnfcodesetupservice=value;
			}
		}
		public DNFCodeSetupServiceSap(global::SAPbobsCOM.DNFCodeSetupService __dnfcodesetupservice)
		{
			
			dnfcodesetupservice=__dnfcodesetupservice;
		}

		public string Token
		{
			get
			{
				return token;
			} 
			set
			{
				token=value;
			}
		}
		/// <summary>
		/// החזרת דוגמא של הממשק הנתונים
		/// </summary>	
		/// <param name="enumMSDI">קוד ממשק נתונים
		///   </param> 
		public global::System.Object GetDataInterface(global::CylaLia.BaseLayer.DI.DNFCodeSetupServiceDataInterfaces enumMSDI)
		{
			global::System.Object returnItem;
			// The library enum is mapped to the matching SAP enum before the COM call, since the
			// COM method accepts only its own enum type.
			global::SAPbobsCOM.DNFCodeSetupServiceDataInterfaces soption = Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.DNFCodeSetupServiceDataInterfaces>(enumMSDI);
			// Casting the COM result to dynamic makes the GetWrapper overload be chosen at run
			// time from the object's actual type rather than from object.
			returnItem=(Wrapper.Wrapper.GetWrapper((dynamic)dnfcodesetupservice.GetDataInterface(soption), this));
			return returnItem;
		}
		/// <summary>
		/// החזרת דוגמא של הממשק הנתונים מתוך קובץ XML
		/// </summary>	
		/// <param name="bstrFileName">שם הקובץ
		///   </param> 
		public global::System.Object GetDataInterfaceFromXMLFile(global::System.String bstrFileName)
		{
			global::System.Object returnItem;
			returnItem=(Wrapper.Wrapper.GetWrapper((dynamic)dnfcodesetupservice.GetDataInterfaceFromXMLFile(bstrFileName), this));
			return returnItem;
		}
		/// <summary>
		/// החזרת דוגמא של הממשק הנתונים מתוך מחרוזת XML
		/// </summary>	
		/// <param name="bstrXMLString">מחרוזת XML
		///   </param> 
		public global::System.Object GetDataInterfaceFromXMLString(global::System.String bstrXMLString)
		{
			global::System.Object returnItem;
			returnItem=(Wrapper.Wrapper.GetWrapper((dynamic)dnfcodesetupservice.GetDataInterfaceFromXMLString(bstrXMLString), this));
			return returnItem;
		}
		public global::CylaLia.BaseLayer.DI.DNFCodeSetupParams AddDNFCodeSetup(global::CylaLia.BaseLayer.DI.DNFCodeSetup pIDNFCodeSetup)
		{
			global::System.Object returnItem;
			// The argument must be a DNFCodeSetupSap. Any other implementation makes the as cast
			// yield null, and reading OriginalSapObject then throws NullReferenceException.
			global::SAPbobsCOM.DNFCodeSetup _pidnfcodesetup=(pIDNFCodeSetup as DNFCodeSetupSap).OriginalSapObject;
			returnItem=Wrapper.Wrapper.GetWrapper(dnfcodesetupservice.AddDNFCodeSetup(_pidnfcodesetup), this);
			// The record keeps the wrapper plus a delegate that repeats the same COM call, tagged
			// with the method name. Execute is then called with the service and that name.
			disposables.Add(new DisposeDecriptor{ BaseObject = returnItem,GetOriginSAPValueMethod=()=>dnfcodesetupservice.AddDNFCodeSetup(_pidnfcodesetup),NameMethod = "AddDNFCodeSetup"});this.Execute((global::SAPbobsCOM.DNFCodeSetupService)OriginalSapObject,"AddDNFCodeSetup");
			// The dynamic return converts the wrapper to the declared interface at run time. It
			// throws if the wrapper does not implement it.
			return (dynamic)returnItem;
		}
		public void UpdateDNFCodeSetup(global::CylaLia.BaseLayer.DI.DNFCodeSetup pIDNFCodeSetup)
		{
			global::SAPbobsCOM.DNFCodeSetup _pidnfcodesetup=(pIDNFCodeSetup as DNFCodeSetupSap).OriginalSapObject;
			dnfcodesetupservice.UpdateDNFCodeSetup(_pidnfcodesetup);
			// No result is returned here, so nothing is added to disposables before Execute.
			this.Execute((global::SAPbobsCOM.DNFCodeSetupService)OriginalSapObject,"UpdateDNFCodeSetup");
		}
		public void DeleteDNFCodeSetup(global::CylaLia.BaseLayer.DI.DNFCodeSetupParams pIDNFCodeSetupParams)
		{
			// Same rule as for the setup argument: only a DNFCodeSetupParamsSap yields a COM
			// params object.
			global::SAPbobsCOM.DNFCodeSetupParams _pidnfcodesetupparams=(pIDNFCodeSetupParams as DNFCodeSetupParamsSap).OriginalSapObject;
			dnfcodesetupservice.DeleteDNFCodeSetup(_pidnfcodesetupparams);
			this.Execute((global::SAPbobsCOM.DNFCodeSetupService)OriginalSapObject,"DeleteDNFCodeSetup");
		}
		public global::CylaLia.BaseLayer.DI.DNFCodeSetup GetDNFCodeSetup(global::CylaLia.BaseLayer.DI.DNFCodeSetupParams pIDNFCodeSetupParams)
		{
			global::System.Object returnItem;
			global::SAPbobsCOM.DNFCodeSetupParams _pidnfcodesetupparams=(pIDNFCodeSetupParams as DNFCodeSetupParamsSap).OriginalSapObject;
			returnItem=Wrapper.Wrapper.GetWrapper(dnfcodesetupservice.GetDNFCodeSetup(_pidnfcodesetupparams), this);
			disposables.Add(new DisposeDecriptor{ BaseObject = returnItem,GetOriginSAPValueMethod=()=>dnfcodesetupservice.GetDNFCodeSetup(_pidnfcodesetupparams),NameMethod = "GetDNFCodeSetup"});this.Execute((global::SAPbobsCOM.DNFCodeSetupService)OriginalSapObject,"GetDNFCodeSetup");
			return (dynamic)returnItem;
		}
		public global::CylaLia.BaseLayer.DI.DNFCodeSetupParamsCollection GetDNFCodeSetupList()
		{
			global::System.Object returnItem;
			returnItem=Wrapper.Wrapper.GetWrapper(dnfcodesetupservice.GetDNFCodeSetupList(), this);
			// The delegate takes no arguments because the list call needs none.
			disposables.Add(new DisposeDecriptor{ BaseObject = returnItem,GetOriginSAPValueMethod=()=>dnfcodesetupservice.GetDNFCodeSetupList(),NameMethod = "GetDNFCodeSetupList"});this.Execute((global::SAPbobsCOM.DNFCodeSetupService)OriginalSapObject,"GetDNFCodeSetupList");
			return (dynamic)returnItem;
		}

	/// <summary>
		/// Releases all resources used by open com objects
		/// </summary>
		public override void DisposeImp()
		{
			// The COM object is released first and the reference is then cleared, so
			// GetOriginalSapObject returns null afterwards.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);this.OriginalSapObject = null;
		}

		/// <summary>
		/// Original object get method
		/// </summary>
		/// <returns>Original object</returns>
		public override object GetOriginalSapObject()
		{
			return dnfcodesetupservice;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic assignment converts at run time, and an object that is not a
			// DNFCodeSetupService throws.
			this.dnfcodesetupservice = (dynamic)newObject;
		}
	}
}
