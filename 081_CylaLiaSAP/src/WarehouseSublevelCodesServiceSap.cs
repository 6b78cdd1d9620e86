/*
 * Adapts an SAPbobsCOM WarehouseSublevelCodesService to the CylaLia WarehouseSublevelCodesService
 * interface by holding the COM service and forwarding each call to it. Arguments arrive as CylaLia
 * wrappers and are unwrapped to their SAP objects, and SAP results are wrapped back through
 * Wrapper.GetWrapper with this service as parent. Get, Add and GetList record a DisposeDecriptor
 * in the inherited disposables list, and those three plus Update and Delete call the inherited
 * Execute with the method name after the SAP call returns. DisposeImp releases the COM object and
 * clears the reference.
 */
namespace CylaLia.SAP
{
	using CylaLia.BaseLayer.DI;
	using CylaLia.SAP.BaseCom;
	using PostSharp.Patterns.Diagnostics;
	using CylaLia.SAP.Common;
	using CylaLia.SAP.Wrapper;

	[Wraps(WrapperType = typeof(SAPbobsCOM.WarehouseSublevelCodesService))]
	internal class WarehouseSublevelCodesServiceSap : BaseCOMBridge, WarehouseSublevelCodesService
    {
		#region privates atributes

		#region wrapped class atrribute

		private SAPbobsCOM.WarehouseSublevelCodesService warehousesublevelcodesservice;

		/// <summary>
		/// The setter is private, so only the constructor and DisposeImp assign through it;
		/// SetOriginalSapObject writes the backing field directly.
		/// </summary>
		public SAPbobsCOM.WarehouseSublevelCodesService OriginalSapObject { get { return warehousesublevelcodesservice; } private set { warehousesublevelcodesservice = value; } }

		#endregion wrapped class atrribute

		#region properties atribute

		/// <summary>
		/// Only stored and returned by Token; no SAP call in this class reads it.
		/// </summary>
		private string token;

		#endregion properties atribute

		#endregion privates atributes

		#region constructor

		public WarehouseSublevelCodesServiceSap(SAPbobsCOM.WarehouseSublevelCodesService __warehousesublevelcodesservice)
		{ OriginalSapObject = __warehousesublevelcodesservice; }

		#endregion constructor


	#region wrapped properties

		#region Token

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
		#endregion Token

		#endregion wrapped properties


		#region wrapped methods

		#region GetDataInterface

		public object GetDataInterface(CylaLia.BaseLayer.DI.WarehouseSublevelCodesServiceDataInterfaces enumMSDI)
		{
			// The CylaLia enum value is mapped to the matching SAP enum, because the COM method
			// accepts only the SAP type.
			var _dynamicType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WarehouseSublevelCodesServiceDataInterfaces>(enumMSDI);
			return Wrapper.Wrapper.GetWrapper(this.warehousesublevelcodesservice.GetDataInterface(_dynamicType), this);
		}

		#endregion GetDataInterface

		#region GetDataInterfaceFromXMLFile

		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			var _dynamicType = Wrapper.Wrapper.GetWrapper(this.warehousesublevelcodesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
			return _dynamicType;
		}

		#endregion GetDataInterfaceFromXMLFile

		#region GetDataInterfaceFromXMLString

		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			var _dynamicType = Wrapper.Wrapper.GetWrapper(this.warehousesublevelcodesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
			return _dynamicType;
		}

		#endregion GetDataInterfaceFromXMLString

		#region Get

		public WarehouseSublevelCode Get(WarehouseSublevelCodeParams pIWarehouseSublevelCodeParams)
		{

			// A null argument, or one that is not a WarehouseSublevelCodeParamsSap, makes the
			// as-cast yield null, so reading OriginalSapObject throws NullReferenceException
			// before SAP is reached.
			var _piwarehousesublevelcodeparams = (pIWarehouseSublevelCodeParams as WarehouseSublevelCodeParamsSap).OriginalSapObject;

			var _dynamicType = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WarehouseSublevelCode>(warehousesublevelcodesservice.Get(_piwarehousesublevelcodeparams), this);
			// The descriptor keeps the wrapper plus a lambda that repeats the same Get with the
			// same unwrapped params, so the SAP value can be fetched again later.
			disposables.Add(new DisposeDecriptor { BaseObject = _dynamicType, GetOriginSAPValueMethod = () => { return warehousesublevelcodesservice.Get(_piwarehousesublevelcodeparams); }, NameMethod = "Get" });
			// Execute runs only after the SAP Get has already returned and the result has been
			// wrapped.
			Execute(OriginalSapObject, "Get");

			return _dynamicType;
		}

		#endregion Get

		#region Add

		public WarehouseSublevelCodeParams Add(WarehouseSublevelCode pIWarehouseSublevelCode)
		{

			// As in Get, the argument must be a WarehouseSublevelCodeSap or the cast yields null
			// and the property access throws.
			var _piwarehousesublevelcode = (pIWarehouseSublevelCode as WarehouseSublevelCodeSap).OriginalSapObject;

			var _dynamicType = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WarehouseSublevelCodeParams>(warehousesublevelcodesservice.Add(_piwarehousesublevelcode), this);
			// The lambda repeats the Add call with the same unwrapped code object.
			disposables.Add(new DisposeDecriptor { BaseObject = _dynamicType, GetOriginSAPValueMethod = () => { return warehousesublevelcodesservice.Add(_piwarehousesublevelcode); }, NameMethod = "Add" });
			Execute(OriginalSapObject, "Add");

			return _dynamicType;
		}

		#endregion Add

		#region Update

		public void Update(WarehouseSublevelCode pIWarehouseSublevelCode)
		{

			var _piwarehousesublevelcode = (pIWarehouseSublevelCode as WarehouseSublevelCodeSap).OriginalSapObject;

			// Update and Delete return nothing, so no wrapper is created and no descriptor is
			// recorded.
			this.warehousesublevelcodesservice.Update(_piwarehousesublevelcode);

			Execute(OriginalSapObject, "Update");
			return;
		}

		#endregion Update

		#region Delete

		public void Delete(WarehouseSublevelCodeParams pIWarehouseSublevelCodeParams)
		{

			var _piwarehousesublevelcodeparams = (pIWarehouseSublevelCodeParams as WarehouseSublevelCodeParamsSap).OriginalSapObject;

			this.warehousesublevelcodesservice.Delete(_piwarehousesublevelcodeparams);

			Execute(OriginalSapObject, "Delete");
			return;
		}

		#endregion Delete

		#region GetList

		public WarehouseSublevelCodeCollectionParams GetList()
		{

			var _dynamicType = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WarehouseSublevelCodeCollectionParams>(warehousesublevelcodesservice.GetList(), this);
			// GetList takes no arguments, so its lambda simply calls GetList again.
			disposables.Add(new DisposeDecriptor { BaseObject = _dynamicType, GetOriginSAPValueMethod = () => { return warehousesublevelcodesservice.GetList(); }, NameMethod = "GetList" });
			Execute(OriginalSapObject, "GetList");

			return _dynamicType;
		}

		#endregion GetList


		#endregion wrapped methods

		#region disposable method

		public override void DisposeImp()
		{
			// The COM object is released first, and the reference is then set to null so this
			// wrapper holds no released object.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		#endregion disposable method

		public override object GetOriginalSapObject()
		{ return this.OriginalSapObject; }

		public override void SetOriginalSapObject(object newObject)
		{ this.warehousesublevelcodesservice = (dynamic)newObject; }
	}
}
