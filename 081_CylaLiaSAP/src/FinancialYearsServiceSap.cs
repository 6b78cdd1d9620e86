/*
 * Adapts the SAP Business One DI API financial-years service to the
 * CylaLia.BaseLayer.DI.FinancialYearsService contract by holding one
 * SAPbobsCOM.FinancialYearsService and forwarding each call to it. Base-layer arguments are
 * unwrapped to their COM objects, and COM results are wrapped by Wrapper.GetWrapper with this
 * instance as owner. Methods that return an object register it in the inherited disposables list,
 * and every service call is followed by Execute with the service object and the method name.
 * DisposeImp releases the COM object and clears the field.
 */
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using SAPbobsCOM;

namespace CylaLia.SAP
{
	/// <summary>
	/// The Wraps attribute ties this class to the SAPbobsCOM type it wraps.
	/// </summary>
	[CylaLia.SAP.Wrapper.Wraps(WrapperType=typeof(SAPbobsCOM.FinancialYearsService))]
	internal class FinancialYearsServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.FinancialYearsService, System.IDisposable, CylaLia.BaseLayer.IBaseSap
	{
		/// <summary>
		/// This single backing field serves OriginalSapObject and the Get/SetOriginalSapObject
		/// overrides alike.
		/// </summary>
		private SAPbobsCOM.FinancialYearsService financialyearsservice;
		  public SAPbobsCOM.FinancialYearsService OriginalSapObject
		  {
			  get { return ((SAPbobsCOM.FinancialYearsService)(financialyearsservice)); }
			  private set { financialyearsservice = value; }
		  }

		/// <summary>
		/// Token is stored and returned as given; nothing else in this class reads it.
		/// </summary>
		private string token;
		public FinancialYearsServiceSap(SAPbobsCOM.FinancialYearsService __financialyearsservice)
		{
			financialyearsservice = __financialyearsservice;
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
		public object GetDataInterface(CylaLia.BaseLayer.DI.FinancialYearsServiceDataInterfaces enumMSDI)
		{
			// The base-layer enum is converted to the SAPbobsCOM enum before the call, and the raw
			// result is wrapped without a type argument.
			return Wrapper.Wrapper.GetWrapper(financialyearsservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.FinancialYearsServiceDataInterfaces>((object)enumMSDI)), this);
		}
		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			return Wrapper.Wrapper.GetWrapper(financialyearsservice.GetDataInterfaceFromXMLFile( bstrFileName), this);
		}
		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			return Wrapper.Wrapper.GetWrapper(financialyearsservice.GetDataInterfaceFromXMLString( bstrXMLString), this);
		}
		public CylaLia.BaseLayer.DI.FinancialYearParams AddFinancialYear(CylaLia.BaseLayer.DI.FinancialYear pIFinancialYear)
		{
		// If the argument is not a FinancialYearSap, the as cast gives null and reading
		// OriginalSapObject throws NullReferenceException before SAP is called.
		SAPbobsCOM.FinancialYear _pifinancialyear = ((object)pIFinancialYear as FinancialYearSap).OriginalSapObject;
		var sapResult = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.FinancialYearParams>( financialyearsservice.AddFinancialYear(_pifinancialyear), this);

		// The descriptor holds the wrapped result, a delegate that repeats the same SAP call with
		// the captured argument, and the method name.
		disposables.Add(new DisposeDecriptor()
		{
			BaseObject = sapResult,
			GetOriginSAPValueMethod = () => financialyearsservice.AddFinancialYear(_pifinancialyear),
			NameMethod =  "AddFinancialYear"
		});

		// This runs only after the SAP call has returned, and it receives the service object, not
		// the result.
		Execute(OriginalSapObject, "AddFinancialYear");
		return sapResult;
		}
		public void UpdateFinancialYear(CylaLia.BaseLayer.DI.FinancialYear pIFinancialYear)
		{
		SAPbobsCOM.FinancialYear _pifinancialyear = ((object)pIFinancialYear as FinancialYearSap).OriginalSapObject;
		// This call returns nothing, so no descriptor is added to disposables.
		financialyearsservice.UpdateFinancialYear(_pifinancialyear);
		Execute(OriginalSapObject, "UpdateFinancialYear");
		}
		public void DeleteFinancialYear(CylaLia.BaseLayer.DI.FinancialYearParams pIFinancialYearParams)
		{
		SAPbobsCOM.FinancialYearParams _pifinancialyearparams = ((object)pIFinancialYearParams as FinancialYearParamsSap).OriginalSapObject;
		financialyearsservice.DeleteFinancialYear(_pifinancialyearparams);
		Execute(OriginalSapObject, "DeleteFinancialYear");
		}
		public CylaLia.BaseLayer.DI.FinancialYear GetFinancialYear(CylaLia.BaseLayer.DI.FinancialYearParams pIFinancialYearParams)
		{
		SAPbobsCOM.FinancialYearParams _pifinancialyearparams = ((object)pIFinancialYearParams as FinancialYearParamsSap).OriginalSapObject;
		var sapResult = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.FinancialYear>( financialyearsservice.GetFinancialYear(_pifinancialyearparams), this);

		disposables.Add(new DisposeDecriptor()
		{
			BaseObject = sapResult,
			GetOriginSAPValueMethod = () => financialyearsservice.GetFinancialYear(_pifinancialyearparams),
			NameMethod =  "GetFinancialYear"
		});

		Execute(OriginalSapObject, "GetFinancialYear");
		return sapResult;
		}
		public CylaLia.BaseLayer.DI.FinancialYearsParams GetFinancialYearList()
		{
		// The list takes no input and comes straight from the service.
		var sapResult = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.FinancialYearsParams>( financialyearsservice.GetFinancialYearList(), this);

		disposables.Add(new DisposeDecriptor()
		{
			BaseObject = sapResult,
			GetOriginSAPValueMethod = () => financialyearsservice.GetFinancialYearList(),
			NameMethod =  "GetFinancialYearList"
		});

		Execute(OriginalSapObject, "GetFinancialYearList");
		return sapResult;
		}
		public override void DisposeImp()
		{
			// The field is set to null through the private setter after release, so any later call
			// on this instance dereferences null.
			Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject  = null;
		}
		public override object GetOriginalSapObject()
		{
			return ((SAPbobsCOM.FinancialYearsService)(financialyearsservice));
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// An object that is not a FinancialYearsService throws InvalidCastException, while
			// null is accepted.
			this.financialyearsservice = ((SAPbobsCOM.FinancialYearsService)(newObject));
		}
	}
}
