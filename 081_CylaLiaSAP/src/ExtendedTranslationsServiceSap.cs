using System;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.ExtendedTranslationsService))]
	internal class ExtendedTranslationsServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ExtendedTranslationsService, IDisposable,CylaLia.BaseLayer.IBaseSap 
	{
		private SAPbobsCOM.ExtendedTranslationsService extendedtranslationsservice;
		private string token;


		#region Constructors
		[Log]
		public ExtendedTranslationsServiceSap (SAPbobsCOM.ExtendedTranslationsService __extendedtranslationsservice)
        {
            extendedtranslationsservice = __extendedtranslationsservice;
        }
		#endregion
		#region Properties
		public SAPbobsCOM.ExtendedTranslationsService OriginalSapObject
        {
            get { return extendedtranslationsservice; }
            [Log]
			private set { extendedtranslationsservice = value; }
        }
		public string Token
        {
            get { return token; }
            [Log]
			set { token = value; }
        }
		#endregion
		#region Methods
		[Log]
		public object GetDataInterface (CylaLia.BaseLayer.DI.ExtendedTranslationsServiceDataInterfaces enumMSDI)
        {

			
			var _enumMSDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ExtendedTranslationsServiceDataInterfaces>(enumMSDI);

			AddMethodInfo("GetDataInterface"
#if ENABLE_OBJECT_VALIDATION
			, OriginalSapObject
#endif
			);
			var returnTmp = extendedtranslationsservice.GetDataInterface(_enumMSDI) ;
			var returnValue = Wrapper.Wrapper.GetWrapper(returnTmp , this);
			return returnValue;
        }
		[Log]
		public object GetDataInterfaceFromXMLFile (string bstrFileName)
        {

			
			AddMethodInfo("GetDataInterfaceFromXMLFile"
#if ENABLE_OBJECT_VALIDATION
			, null
#endif
			);
			var returnTmp = extendedtranslationsservice.GetDataInterfaceFromXMLFile(bstrFileName) ;
			var returnValue = Wrapper.Wrapper.GetWrapper(returnTmp , this);
			return returnValue;
        }
		[Log]
		public object GetDataInterfaceFromXMLString (string bstrXMLString)
        {

			
			AddMethodInfo("GetDataInterfaceFromXMLString"
#if ENABLE_OBJECT_VALIDATION
			, null
#endif
			);
			var returnTmp = extendedtranslationsservice.GetDataInterfaceFromXMLString(bstrXMLString) ;
			var returnValue = Wrapper.Wrapper.GetWrapper(returnTmp , this);
			return returnValue;
        }
		[Log]
		public CylaLia.BaseLayer.DI.ExtendedTranslationParams AddExtendedTranslation (CylaLia.BaseLayer.DI.ExtendedTranslation pIExtendedTranslation)
        {

			
			var _piextendedtranslation = (pIExtendedTranslation as ExtendedTranslationSap).OriginalSapObject;

			AddMethodInfo("AddExtendedTranslation"
#if ENABLE_OBJECT_VALIDATION
			, null
#endif
			);
			var returnTmp = extendedtranslationsservice.AddExtendedTranslation(_piextendedtranslation) ;
			var returnValue =  Wrapper.Wrapper.GetWrapper(returnTmp , this);
			disposables.Add(new DisposeDecriptor
			{ BaseObject = returnValue, 
				GetOriginSAPValueMethod = () =>
				{
					return extendedtranslationsservice.AddExtendedTranslation(_piextendedtranslation);
				},
				NameMethod = "AddExtendedTranslation"
			});
			Execute(OriginalSapObject, "AddExtendedTranslation");
			return returnValue;
        }
		[Log]
		public void UpdateExtendedTranslation (CylaLia.BaseLayer.DI.ExtendedTranslation pIExtendedTranslation)
        {

			
			var _piextendedtranslation = (pIExtendedTranslation as ExtendedTranslationSap).OriginalSapObject;

			AddMethodInfo("UpdateExtendedTranslation"
#if ENABLE_OBJECT_VALIDATION
			, OriginalSapObject
#endif
			);
			extendedtranslationsservice.UpdateExtendedTranslation(_piextendedtranslation) ;
			Execute(OriginalSapObject, "UpdateExtendedTranslation");
        }
		[Log]
		public void DeleteExtendedTranslation (CylaLia.BaseLayer.DI.ExtendedTranslationParams pIExtendedTranslationParams)
        {

			
			var _piextendedtranslationparams = (pIExtendedTranslationParams as ExtendedTranslationParamsSap).OriginalSapObject;

			AddMethodInfo("DeleteExtendedTranslation"
#if ENABLE_OBJECT_VALIDATION
			, OriginalSapObject
#endif
			);
			extendedtranslationsservice.DeleteExtendedTranslation(_piextendedtranslationparams) ;
			Execute(OriginalSapObject, "DeleteExtendedTranslation");
        }
		[Log]
		public CylaLia.BaseLayer.DI.ExtendedTranslation GetExtendedTranslation (CylaLia.BaseLayer.DI.ExtendedTranslationParams pIExtendedTranslationParams)
        {

			
			var _piextendedtranslationparams = (pIExtendedTranslationParams as ExtendedTranslationParamsSap).OriginalSapObject;

			AddMethodInfo("GetExtendedTranslation"
#if ENABLE_OBJECT_VALIDATION
			, OriginalSapObject
#endif
			);
			var returnTmp = extendedtranslationsservice.GetExtendedTranslation(_piextendedtranslationparams) ;
			var returnValue =  Wrapper.Wrapper.GetWrapper(returnTmp , this);
			disposables.Add(new DisposeDecriptor
			{ BaseObject = returnValue, 
				GetOriginSAPValueMethod = () =>
				{
					return extendedtranslationsservice.GetExtendedTranslation(_piextendedtranslationparams);
				},
				NameMethod = "GetExtendedTranslation"
			});
			Execute(OriginalSapObject, "GetExtendedTranslation");
			return returnValue;
        }
		[Log]
		public CylaLia.BaseLayer.DI.ExtendedTranslationsParams GetExtendedTranslationList ()
        {

			
			AddMethodInfo("GetExtendedTranslationList"
#if ENABLE_OBJECT_VALIDATION
			, OriginalSapObject
#endif
			);
			var returnTmp = extendedtranslationsservice.GetExtendedTranslationList() ;
			var returnValue =  Wrapper.Wrapper.GetWrapper(returnTmp , this);
			disposables.Add(new DisposeDecriptor
			{ BaseObject = returnValue, 
				GetOriginSAPValueMethod = () =>
				{
					return extendedtranslationsservice.GetExtendedTranslationList();
				},
				NameMethod = "GetExtendedTranslationList"
			});
			Execute(OriginalSapObject, "GetExtendedTranslationList");
			return returnValue;
        }
		#endregion

		#region DisposeMethods
		[Log]
		public override void DisposeImp()
		{
				//release unmanaged resources
			   	Common.Memory.ReleaseCOMObject (OriginalSapObject);
			    OriginalSapObject = null;
		}
		[Log]
		public override object GetOriginalSapObject()
		{
				return extendedtranslationsservice;
		}
		[Log]
		public override void SetOriginalSapObject(object newObject)
		{
			    this.extendedtranslationsservice = (SAPbobsCOM.ExtendedTranslationsService)newObject;
		}

		/// <summary>
		/// Notes the DI call about to run; with ENABLE_OBJECT_VALIDATION the wrapped object is
		/// passed too. Nothing is recorded in this build.
		/// </summary>
		private void AddMethodInfo(string methodName, object sapObject = null)
		{
		}
		#endregion
	}
}
