/*
 * Adapts a SAPbobsCOM EmployeeStatusService to the DI.EmployeeStatusService interface. Each method
 * unwraps its DI argument to the underlying SAP object, calls the COM service, and wraps any
 * returned COM object with GetWrapper(this) so this bridge owns it. Methods that return a wrapped
 * object also register a DisposeDecriptor, then every service call ends by passing the raw SAP
 * object and the method's name to Execute. DisposeImp releases the COM service.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using DI = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeStatusService))]
    class EmployeeStatusServiceSap : BaseCOMBridge, DI.EmployeeStatusService
    {
        private SAPbobsCOM.EmployeeStatusService employeestatusservice;

        public SAPbobsCOM.EmployeeStatusService OriginalSapObject
        {
            get => employeestatusservice;
            private set => employeestatusservice = value;
        }

        /// <summary>
        /// The private setter means the COM object can only be replaced here, in DisposeImp, or
        /// through the field in SetOriginalSapObject.
        /// </summary>
        public EmployeeStatusServiceSap(SAPbobsCOM.EmployeeStatusService __employeestatusservice) : base() => OriginalSapObject = __employeestatusservice;

        private string token;

        public string Token
        {
            get => token;
            set => token = value;
        }

        public object GetDataInterface(CylaLia.BaseLayer.DI.EmployeeStatusServiceDataInterfaces enumMSDI)
        {
            // ConvertEnum maps the DI enum onto the SAPbobsCOM enum before the COM call. The
            // returned data interface is wrapped with this bridge as owner but is not added to
            // disposables.
            var MSDI = employeestatusservice.GetDataInterface(enumMSDI.ConvertEnum<SAPbobsCOM.EmployeeStatusServiceDataInterfaces>());
            dynamic auxVar = Wrapper.Wrapper.GetWrapper(MSDI, this);
            return auxVar;
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            var MSDI = employeestatusservice.GetDataInterfaceFromXMLFile(bstrFileName);
            dynamic auxVar = Wrapper.Wrapper.GetWrapper(MSDI, this);
            return auxVar;
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            var MSDI = employeestatusservice.GetDataInterfaceFromXMLString(bstrXMLString);
            dynamic auxVar = Wrapper.Wrapper.GetWrapper(MSDI, this);
            return auxVar;
        }

        public EmployeeStatus Get(EmployeeStatusParams pIEmployeeStatusParams)
        {
            // The `as` cast gives null for any implementation other than EmployeeStatusParamsSap,
            // so such an argument, or a null one, throws NullReferenceException when
            // OriginalSapObject is read.
            var _piemployeestatusparams = ((pIEmployeeStatusParams as EmployeeStatusParamsSap).OriginalSapObject);
            var result = employeestatusservice.Get(_piemployeestatusparams).GetWrapper(this);
            // The descriptor keeps the wrapped result and a lambda that repeats the same COM call
            // with the captured unwrapped argument.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => employeestatusservice.Get(_piemployeestatusparams),
                NameMethod = "Get"
            });
            // Execute runs only after the COM call has returned and the descriptor has been
            // registered.
            Execute(OriginalSapObject, "Get");
            return result;
        }

        public EmployeeStatusParams Add(EmployeeStatus pIEmployeeStatus)
        {
            var _piemployeestatus = ((pIEmployeeStatus as EmployeeStatusSap).OriginalSapObject);
            var result = employeestatusservice.Add(_piemployeestatus).GetWrapper(this);
            // As in Get, the lambda re-invokes Add with the captured argument rather than
            // returning the stored result.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => employeestatusservice.Add(_piemployeestatus),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return result;
        }

        public void Update(EmployeeStatus pIEmployeeStatus)
        {
            var _piemployeestatus = ((pIEmployeeStatus as EmployeeStatusSap).OriginalSapObject);
            // Update and Delete return nothing from COM, so they register no descriptor.
            employeestatusservice.Update(_piemployeestatus);
            Execute(OriginalSapObject, "Update");
        }

        public void Delete(EmployeeStatusParams pIEmployeeStatusParams)
        {
            var _piemployeestatusparams = ((pIEmployeeStatusParams as EmployeeStatusParamsSap).OriginalSapObject);
            employeestatusservice.Delete(_piemployeestatusparams);
            Execute(OriginalSapObject, "Delete");
        }

        public EmployeeStatusParamsCollection GetList()
        {
            var result = employeestatusservice.GetList().GetWrapper(this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => employeestatusservice.GetList(),
                NameMethod = "GetList"
            });
            Execute(OriginalSapObject, "GetList");
            return result;
        }

        public override void DisposeImp()
        {
            // Nulling the object after release makes later reads of OriginalSapObject or
            // GetOriginalSapObject return null instead of a released COM reference.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => employeestatusservice;

        /// <summary>
        /// The dynamic cast defers the type check to runtime, so a mismatched object fails on
        /// assignment rather than at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => employeestatusservice = (dynamic)newObject;
    }
}
