/*
 * Exposes a SAP Business One employee position service through this library's own interface by
 * forwarding each call to the wrapped SAPbobsCOM COM object. Arguments arrive as library wrappers
 * and are unwrapped to their SAP objects before the call, and returned COM objects are wrapped
 * again through Wrapper.GetWrapper with this service as their owner. Get, Add and GetList also
 * record each result in the inherited disposables list, with a lambda that repeats the same COM
 * call. Every service method then passes the COM object and its method name to the inherited
 * Execute.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.EmployeePositionService))]
	internal class EmployeePositionServiceSap : BaseCOMBridge, EmployeePositionService
	{
		/// <summary>
		/// Backing COM object; it is replaced by SetOriginalSapObject and set to null by
		/// DisposeImp.
		/// </summary>
		private SAPbobsCOM.EmployeePositionService employeepositionservice;
		public SAPbobsCOM.EmployeePositionService OriginalSapObject
		{
			get { return employeepositionservice; }
			private set
			{
				employeepositionservice = value;
			}
		}
		public EmployeePositionServiceSap( SAPbobsCOM.EmployeePositionService __employeepositionservice  )
		{
			employeepositionservice = __employeepositionservice ;
		}
		string token;
		public string Token
		{
			get { return token; }
			set { token = value; }
		}
		[Log]
		public object GetDataInterface(EmployeePositionServiceDataInterfaces enumMSDI)
		{
			// The library enum value is converted to SAP's enum type first, because the COM call
			// accepts only the SAP type.
			var result=Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EmployeePositionServiceDataInterfaces>(enumMSDI);
			return Wrapper.Wrapper.GetWrapper(employeepositionservice.GetDataInterface(result),this);
		}
		[Log]
		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			return Wrapper.Wrapper.GetWrapper(employeepositionservice.GetDataInterfaceFromXMLFile( bstrFileName), this);
		}
		[Log]
		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
			return Wrapper.Wrapper.GetWrapper(employeepositionservice.GetDataInterfaceFromXMLString( bstrXMLString), this);
		}
		[Log]
		public EmployeePosition Get(EmployeePositionParams pIEmployeePositionParams)
		{
			// The as cast gives null for any argument that is not an EmployeePositionParamsSap, so
			// reading OriginalSapObject then throws a NullReferenceException; callers must pass
			// this library's wrappers.
			var _piemployeepositionparams=(pIEmployeePositionParams as EmployeePositionParamsSap).OriginalSapObject;
			var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeePosition>(employeepositionservice.Get(_piemployeepositionparams), this);
			// The lambda reads the employeepositionservice field when it runs, not when it is
			// created, so after SetOriginalSapObject it repeats Get on the new object with the
			// same unwrapped params.
			disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return employeepositionservice.Get(_piemployeepositionparams); }, NameMethod = "Get" });
			Execute(this.OriginalSapObject, "Get");
			return result;
		}
		[Log]
		public EmployeePositionParams Add(EmployeePosition pIEmployeePosition)
		{
			var _piemployeeposition=(pIEmployeePosition as EmployeePositionSap).OriginalSapObject;
			var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeePositionParams>(employeepositionservice.Add(_piemployeeposition), this);
			disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return employeepositionservice.Add(_piemployeeposition); }, NameMethod = "Add" });
			Execute(this.OriginalSapObject, "Add");
			return result;
		}
		[Log]
		public void Update(EmployeePosition pIEmployeePosition)
		{
			var p = (pIEmployeePosition as EmployeePositionSap).OriginalSapObject;
			// Update and Delete return nothing, so unlike Get, Add and GetList they add no entry
			// to disposables.
			employeepositionservice.Update( p);
			Execute(this.OriginalSapObject, "Update");
		}
		[Log]
		public void Delete(EmployeePositionParams pIEmployeePositionParams)
		{
			var p = (pIEmployeePositionParams as EmployeePositionParamsSap).OriginalSapObject;
			employeepositionservice.Delete( p);
			Execute(this.OriginalSapObject, "Delete");
		}
		[Log]
		public EmployeePositionParamsCollection GetList()
		{
			var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeePositionParamsCollection>(employeepositionservice.GetList(), this);
			disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return employeepositionservice.GetList(); }, NameMethod = "GetList" });
			Execute(this.OriginalSapObject, "GetList");
			return result;
		}
		[Log]
		public override void DisposeImp()
		{
			
			// The COM reference is released before the field is cleared; any later service call on
			// this instance then throws a NullReferenceException.
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		[Log]
		public override object GetOriginalSapObject()
		{
			return employeepositionservice;
		}
		[Log]
		public override void SetOriginalSapObject(object newObject)
		{
			
			// Through dynamic, the conversion to the COM interface is checked only at run time, so
			// an object of another type throws there.
			employeepositionservice = (dynamic)newObject;
		}
	}
}
