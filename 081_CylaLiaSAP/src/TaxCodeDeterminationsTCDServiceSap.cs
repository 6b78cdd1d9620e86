/*
 * Adapts the tax code determination COM service to the base layer's
 * TaxCodeDeterminationsTCDService interface. Each public method unwraps base-layer arguments to
 * their COM objects, calls the same method on the held service, and wraps any returned COM object
 * with Wrapper.GetWrapper, passing this class as the owner. Both getters record a descriptor in
 * the inherited disposables list, and every operation then calls Execute with its method name.
 * DisposeImp releases the held COM object and clears the field.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.TaxCodeDeterminationsTCDService))]
	[Log()]
	internal class TaxCodeDeterminationsTCDServiceSap : BaseCOMBridge, TaxCodeDeterminationsTCDService
	{
		/// <summary>
		/// The held COM service. Every call forwards to it; SetOriginalSapObject replaces it and
		/// DisposeImp sets it to null.
		/// </summary>
		SAPbobsCOM.TaxCodeDeterminationsTCDService taxcodedeterminationstcdservice;

		public SAPbobsCOM.TaxCodeDeterminationsTCDService OriginalSapObject
		{get { return taxcodedeterminationstcdservice; }
			private set { taxcodedeterminationstcdservice = value; }
		}

		public TaxCodeDeterminationsTCDServiceSap(SAPbobsCOM.TaxCodeDeterminationsTCDService __taxcodedeterminationstcdservice)
		{
			taxcodedeterminationstcdservice = __taxcodedeterminationstcdservice;
		}

		string token;
		public string Token
		{get { return token; }set { token = value; }
		}

		public object GetDataInterface(CylaLia.BaseLayer.DI.TaxCodeDeterminationsTCDServiceDataInterfaces enumMSDI)
		{
			return Wrapper.Wrapper.GetWrapper(taxcodedeterminationstcdservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TaxCodeDeterminationsTCDServiceDataInterfaces>(enumMSDI)), this);
		}

		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			return Wrapper.Wrapper.GetWrapper(taxcodedeterminationstcdservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
		}

		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			return Wrapper.Wrapper.GetWrapper(taxcodedeterminationstcdservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
		}

		public void UpdateTaxCodeDeterminationTCD(CylaLia.BaseLayer.DI.TaxCodeDeterminationTCD pITaxCodeDeterminationTCD)
		{
			// The argument must be a TaxCodeDeterminationTCDSap. Any other implementation makes
			// the as-cast yield null, and reading OriginalSapObject then throws
			// NullReferenceException.
			SAPbobsCOM.TaxCodeDeterminationTCD pTaxCodeDeterminationTCD = (pITaxCodeDeterminationTCD as TaxCodeDeterminationTCDSap).OriginalSapObject;
			taxcodedeterminationstcdservice.UpdateTaxCodeDeterminationTCD(pTaxCodeDeterminationTCD);
			Execute(OriginalSapObject, "UpdateTaxCodeDeterminationTCD");
		}

		public CylaLia.BaseLayer.DI.TaxCodeDeterminationTCD GetTaxCodeDeterminationTCD(CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDParams pITaxCodeDeterminationTCDParams)
		{
			SAPbobsCOM.TaxCodeDeterminationTCDParams _pitaxcodedeterminationtcdparams = (pITaxCodeDeterminationTCDParams as TaxCodeDeterminationTCDParamsSap).OriginalSapObject;
			dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCD>
			(taxcodedeterminationstcdservice.GetTaxCodeDeterminationTCD(_pitaxcodedeterminationtcdparams), this);
				// The lambda repeats the native call with the same captured params object, so the
				// base class can fetch a fresh raw value later. That params object must therefore
				// stay usable for as long as the descriptor lives.
				disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return taxcodedeterminationstcdservice.GetTaxCodeDeterminationTCD(_pitaxcodedeterminationtcdparams); }, NameMethod = "GetTaxCodeDeterminationTCD"
				});
			// Execute runs only after the native call has returned, with the method name as its
			// label.
			Execute(OriginalSapObject, "GetTaxCodeDeterminationTCD");
				return result;
		}

		public CylaLia.BaseLayer.DI.TaxCodeDeterminationsTCDParams GetTaxCodeDeterminationTCDList()
		{
			dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationsTCDParams>
				(taxcodedeterminationstcdservice.GetTaxCodeDeterminationTCDList(), this);
			// This is the same pattern as the single-item getter, except the repeated call needs
			// no captured argument.
			disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => 
			{ return taxcodedeterminationstcdservice.GetTaxCodeDeterminationTCDList(); }, NameMethod = "GetTaxCodeDeterminationTCDList"
			});
			Execute(OriginalSapObject, "GetTaxCodeDeterminationTCDList");
			return result;
		}

		public override void DisposeImp()
		{
			// After release, the field is null, so any later forwarding call throws
			// NullReferenceException.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return (object)taxcodedeterminationstcdservice;
		}

		/// <summary>
		/// Because newObject is dynamic, the conversion to the COM interface type is checked only
		/// at run time.
		/// </summary>
		public override void SetOriginalSapObject(dynamic newObject)
		{
			taxcodedeterminationstcdservice = newObject;
		}
	}
}
