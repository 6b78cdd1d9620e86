/*
 * Wraps an SAPbobsCOM AssetDocumentService behind the CylaLia.BaseLayer.DI.AssetDocumentService
 * interface and forwards each call to the held COM object. Layer arguments are unwrapped to their
 * OriginalSapObject before the call, and COM results are wrapped again through Wrapper.GetWrapper
 * with this service as parent. Get, Add and GetList also register a DisposeDecriptor in the
 * inherited disposables list. Those three, plus Update, Delete and Cancel, then pass their method
 * name to the inherited Execute. DisposeImp releases the COM object and clears the reference.
 */
using System;
using System.Linq;
using CylaLia.BaseLayer;
using SAPbobsCOM;


namespace CylaLia.SAP
{
	/// <summary>
	/// Ties this class to SAPbobsCOM.AssetDocumentService as the type it wraps.
	/// </summary>
	[CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(global::SAPbobsCOM.AssetDocumentService))]
	internal class AssetDocumentServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.AssetDocumentService
	{
		/// <summary>
		/// The single COM object that every delegated call uses; DisposeImp sets it to null and
		/// SetOriginalSapObject replaces it.
		/// </summary>
		private SAPbobsCOM.AssetDocumentService assetdocumentservice;

		#region Constructor
		
		/// <summary>
		/// Getter and Setter for AssetDocumentService Object
		/// </summary>
		public SAPbobsCOM.AssetDocumentService OriginalSapObject
		{
			get
			{
				return this.assetdocumentservice;
			}
			// Private, so outside code replaces the object only through SetOriginalSapObject;
			// DisposeImp uses it to clear the reference.
			private set
			{
				this.assetdocumentservice = value;
			}
		}

		
		/// <summary>
		/// AssetDocumentServiceSap Constructor
		/// </summary>
		public AssetDocumentServiceSap(SAPbobsCOM.AssetDocumentService __assetdocumentservice)
		{
			this.assetdocumentservice = __assetdocumentservice;
		}
		#endregion
		#region Internal Properties



		/// <summary>
		/// Only stored and returned; nothing in this class reads it.
		/// </summary>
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
		#region Method Delegation

		
		/// <summary>
		/// Gets data interface
		/// </summary>
		public object GetDataInterface(CylaLia.BaseLayer.DI.AssetDocumentServiceDataInterfaces enumMSDI)
		{
			// Maps the layer enum to its SAP counterpart by way of ConvertEnum before the COM
			// call.
			SAPbobsCOM.AssetDocumentServiceDataInterfaces _enummsdi = (SAPbobsCOM.AssetDocumentServiceDataInterfaces) CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AssetDocumentServiceDataInterfaces>(enumMSDI );
			// The returned wrapper has this service as its parent; no descriptor is registered and
			// Execute is not called here.
			object result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(assetdocumentservice.GetDataInterface(_enummsdi), this);
			return result;
		}

		
		/// <summary>
		/// Gets data interface from XML file.
		/// </summary>
		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			object result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(assetdocumentservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
			return result;
		}

		
		/// <summary>
		/// Gets data interface from XML string.
		/// </summary>
		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			object result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(assetdocumentservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
			return result;
		}

		
		/// <summary>
		/// Gets a AssetDocument.
		/// </summary>
		public CylaLia.BaseLayer.DI.AssetDocument Get(CylaLia.BaseLayer.DI.AssetDocumentParams pIAssetDocumentParams)
		{
			// The argument must be an AssetDocumentParamsSap: any other implementation makes the
			// as-cast null, and reading OriginalSapObject then throws NullReferenceException.
			SAPbobsCOM.AssetDocumentParams _piassetdocumentparams = ((pIAssetDocumentParams as AssetDocumentParamsSap).OriginalSapObject );
			dynamic result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetDocument>(assetdocumentservice.Get(_piassetdocumentparams), this);

			// The descriptor's delegate repeats the COM Get with the same params, so invoking it
			// issues a fresh call rather than returning the object already wrapped.
			disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = result,GetOriginSAPValueMethod = () =>{ return assetdocumentservice.Get(_piassetdocumentparams); }, NameMethod = "Get" });
			// Runs only after the COM call has returned without throwing and the descriptor is
			// recorded.
			Execute(OriginalSapObject, "Get");
			return result ;
		}

		
		/// <summary>
		/// Adds a new AssetDocument.
		/// </summary>
		public CylaLia.BaseLayer.DI.AssetDocumentParams Add(CylaLia.BaseLayer.DI.AssetDocument pIAssetDocument)
		{
			// Same precondition as Get: the document must be an AssetDocumentSap, or the property
			// access throws.
			SAPbobsCOM.AssetDocument _piassetdocument = ((pIAssetDocument as AssetDocumentSap).OriginalSapObject );
			dynamic result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetDocumentParams>(assetdocumentservice.Add(_piassetdocument), this);

			disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = result,GetOriginSAPValueMethod = () =>{ return assetdocumentservice.Add(_piassetdocument); }, NameMethod = "Add" });
			Execute(OriginalSapObject, "Add");
			return result ;
		}

		
		/// <summary>
		/// Updates a existing AssetDocument.
		/// </summary>
		public void Update(CylaLia.BaseLayer.DI.AssetDocument pIAssetDocument)
		{
			global::SAPbobsCOM.AssetDocument _piassetdocument = ((pIAssetDocument as AssetDocumentSap).OriginalSapObject );
			// Update returns nothing, so there is no wrapper to register as a disposable.
			assetdocumentservice.Update(_piassetdocument );
			
			Execute(OriginalSapObject, "Update");
		}

		
		/// <summary>
		/// Deletes a existing AssetDocument.
		/// </summary>
		public void Delete(CylaLia.BaseLayer.DI.AssetDocumentParams pIAssetDocumentParams)
		{
			SAPbobsCOM.AssetDocumentParams _piassetdocumentparams = ((pIAssetDocumentParams as AssetDocumentParamsSap).OriginalSapObject );
			// The row is chosen by the unwrapped params object; nothing is returned or registered.
			assetdocumentservice.Delete(_piassetdocumentparams );
			
			Execute(OriginalSapObject, "Delete");
		}

		
		/// <summary>
		/// Cancel a existing AssetDocument.
		/// </summary>
		public void Cancel(CylaLia.BaseLayer.DI.AssetDocumentParams pIAssetDocumentParams)
		{
			SAPbobsCOM.AssetDocumentParams _piassetdocumentparams = ((pIAssetDocumentParams as AssetDocumentParamsSap).OriginalSapObject );
			assetdocumentservice.Cancel(_piassetdocumentparams );
			
			Execute(OriginalSapObject, "Cancel");
		}

		
		/// <summary>
		/// Gets a list of AssetDocument.
		/// </summary>
		public CylaLia.BaseLayer.DI.AssetDocumentParamsCollection GetList()
		{
			dynamic result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetDocumentParamsCollection>(assetdocumentservice.GetList(), this);
			// As in Get, the delegate re-runs GetList, producing a new collection each time it is
			// invoked.
			disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = result,GetOriginSAPValueMethod = () =>{ return assetdocumentservice.GetList(); }, NameMethod = "GetList" });
			Execute(OriginalSapObject, "GetList");
			return result ;
		}

		
		/// <summary>
		/// Clean function for AssetDocumentServiceSap
		/// </summary>
		public override void DisposeImp()
		{
			// The COM object is released before the field is cleared; any delegated call made
			// afterwards dereferences null and throws.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;
		}

		
		/// <summary>
		/// Gets AssetDocumentService Object
		/// </summary>
		public override object GetOriginalSapObject()
		{
			return this.assetdocumentservice;
		}

		
		/// <summary>
		/// Sets AssetDocumentService Object
		/// </summary>
		public override void SetOriginalSapObject(dynamic newObject)
		{
			// Because the argument is dynamic, a value that is not an AssetDocumentService fails
			// only at run time, at this assignment.
			this.assetdocumentservice = newObject;
		}
		#endregion
	}
}
