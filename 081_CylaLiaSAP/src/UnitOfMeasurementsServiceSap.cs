/*
 * Wraps the SAP Business One COM unit-of-measurement service behind the library's own interface.
 * Arguments are unwrapped to their underlying SAP objects, and SAP results are wrapped with this
 * instance as owner. Get, Add and GetList register each wrapped result in the inherited
 * disposables list, together with a delegate that repeats the same SAP call, and then call Execute
 * with the method name. Update and Delete only call SAP and then Execute. DisposeImp,
 * GetOriginalSapObject and SetOriginalSapObject give the base bridge access to the single wrapped
 * COM object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
	/// <summary>
	/// The attribute names the SAP COM type this class stands for.
	/// </summary>
	[Wraps(WrapperType = typeof(SAPbobsCOM.UnitOfMeasurementsService))]
	internal class UnitOfMeasurementsServiceSap : BaseCOMBridge, UnitOfMeasurementsService, IDisposable, IBaseSap
	{
		private SAPbobsCOM.UnitOfMeasurementsService unitofmeasurementsservice;

		public SAPbobsCOM.UnitOfMeasurementsService OriginalSapObject
		{
			get
			{
				return this.unitofmeasurementsservice;
			}
			private set
			{
				this.unitofmeasurementsservice = value;
			}
		}

		public UnitOfMeasurementsServiceSap(SAPbobsCOM.UnitOfMeasurementsService __unitofmeasurementsservice)
		{
			this.unitofmeasurementsservice = __unitofmeasurementsservice;
		}

		/// <summary>
		/// Token is stored and returned unchanged; nothing in this class reads it.
		/// </summary>
		private string token;

		public string Token
		{
			get
			{
				return this.token;
			}
			set
			{
				this.token = value;
			}
		}

		/// <summary>
		/// The library enum is converted to the SAP enum before the call. The returned data
		/// interface is wrapped with this instance as owner but, unlike Get, is not added to
		/// disposables.
		/// </summary>
		public object GetDataInterface(UnitOfMeasurementsServiceDataInterfaces enumMSDI)
		{
			return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.unitofmeasurementsservice.GetDataInterface(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.UnitOfMeasurementsServiceDataInterfaces>(enumMSDI)), this);
		}

		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.unitofmeasurementsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
		}

		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.unitofmeasurementsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
		}

		public UnitOfMeasurement Get(UnitOfMeasurementParams pIUnitOfMeasurementParams)
		{
			// The argument must be a UnitOfMeasurementParamsSap; any other implementation makes
			// the as cast yield null, and reading OriginalSapObject then throws
			// NullReferenceException.
			SAPbobsCOM.UnitOfMeasurementParams _piunitofmeasurementparams = (pIUnitOfMeasurementParams as UnitOfMeasurementParamsSap).OriginalSapObject;
			object methodResult = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.unitofmeasurementsservice.Get(_piunitofmeasurementparams), this);
			// The delegate captures the same SAP params object but reads the service field only
			// when invoked, so it calls whatever object SetOriginalSapObject last stored.
			this.disposables.Add(new DisposeDecriptor()
			{
				BaseObject = methodResult,
				GetOriginSAPValueMethod = delegate()
				{
					return this.unitofmeasurementsservice.Get(_piunitofmeasurementparams);
				},
				NameMethod = "Get"
			});
			// Execute runs only after the SAP call has returned and its result has been
			// registered, and it receives the method name as text.
			this.Execute(this.OriginalSapObject, "Get");
			return (UnitOfMeasurement)methodResult;
		}

		public UnitOfMeasurementParams Add(UnitOfMeasurement pIUnitOfMeasurement)
		{
			SAPbobsCOM.UnitOfMeasurement _piunitofmeasurement = (pIUnitOfMeasurement as UnitOfMeasurementSap).OriginalSapObject;
			object methodResult = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.unitofmeasurementsservice.Add(_piunitofmeasurement), this);
			this.disposables.Add(new DisposeDecriptor()
			{
				BaseObject = methodResult,
				GetOriginSAPValueMethod = delegate()
				{
					return this.unitofmeasurementsservice.Add(_piunitofmeasurement);
				},
				NameMethod = "Add"
			});
			this.Execute(this.OriginalSapObject, "Add");
			return (UnitOfMeasurementParams)methodResult;
		}

		public void Update(UnitOfMeasurement pIUnitOfMeasurement)
		{
			SAPbobsCOM.UnitOfMeasurement _piunitofmeasurement = (pIUnitOfMeasurement as UnitOfMeasurementSap).OriginalSapObject;
			// Update returns nothing, so no wrapper is created and nothing is added to disposables
			// before Execute.
			this.unitofmeasurementsservice.Update(_piunitofmeasurement);
			this.Execute(this.OriginalSapObject, "Update");
		}

		public void Delete(UnitOfMeasurementParams pIUnitOfMeasurementParams)
		{
			SAPbobsCOM.UnitOfMeasurementParams _piunitofmeasurementparams = (pIUnitOfMeasurementParams as UnitOfMeasurementParamsSap).OriginalSapObject;
			this.unitofmeasurementsservice.Delete(_piunitofmeasurementparams);
			this.Execute(this.OriginalSapObject, "Delete");
		}

		public UnitOfMeasurementParamsCollection GetList()
		{
			object methodResult = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.unitofmeasurementsservice.GetList(), this);
			this.disposables.Add(new DisposeDecriptor()
			{
				BaseObject = methodResult,
				GetOriginSAPValueMethod = delegate()
				{
					return this.unitofmeasurementsservice.GetList();
				},
				NameMethod = "GetList"
			});
			this.Execute(this.OriginalSapObject, "GetList");
			return (UnitOfMeasurementParamsCollection)methodResult;
		}

		public override void DisposeImp()
		{
			// The COM object is released first. Nulling the field afterwards makes
			// GetOriginalSapObject and OriginalSapObject return null.
			Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return this.unitofmeasurementsservice;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The direct cast throws InvalidCastException for a non-null object of any other type,
			// while null is accepted and stored.
			this.unitofmeasurementsservice = (SAPbobsCOM.UnitOfMeasurementsService)newObject;
		}
	}
}
