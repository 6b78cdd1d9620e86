using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// Links this wrapper to the COM service type it wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeIDTypeService))]
    class EmployeeIDTypeServiceSap : BaseCOMBridge, EmployeeIDTypeService, IBaseSap 
    { 
        private SAPbobsCOM.EmployeeIDTypeService employeeidtypeservice ;

        public SAPbobsCOM.EmployeeIDTypeService OriginalSapObject
        {
            get => employeeidtypeservice;
            private set => employeeidtypeservice = value;
        }
        public EmployeeIDTypeServiceSap(SAPbobsCOM.EmployeeIDTypeService __employeeidtypeservice)
        {
            this.employeeidtypeservice = __employeeidtypeservice;
        } 
        private string token;
        public string Token
        {
            get => token;
            set => token = value;
        }
        /// <summary>
        /// Retrieves the available message data interfaces for the service. 
        /// </summary>
        /// <param name="enumMSDI">the requested message data interface</param>
        public object GetDataInterface(EmployeeIDTypeServiceDataInterfaces enumMSDI)
        {
            // Converts the business-layer enum to the COM enum before the call, so both enums must
            // keep matching members.
            return Wrapper.Wrapper.GetWrapper(employeeidtypeservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EmployeeIDTypeServiceDataInterfaces>( enumMSDI)),this);
        }
        /// <summary>
        /// Retrieves a message data interface from the specified XML file. 
        /// </summary>
        /// <param name="bstrFileName">the name of the XML file</param>
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(employeeidtypeservice.GetDataInterfaceFromXMLFile(bstrFileName),this);
        }
 
        /// <summary>
        /// Converts serialized XML data into a message data interface. 
        /// </summary>
        /// <param name="bstrXMLString">the serialized data</param>
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(employeeidtypeservice.GetDataInterfaceFromXMLString(bstrXMLString),this);
        }

        /// <summary>
        /// Adds a new employee ID type.
        /// </summary>
        /// <param name="pIEmployeeIDType">Employee ID type data.</param>
        public EmployeeIDTypeParams Add(EmployeeIDType pIEmployeeIDType)
        {
            // Only an EmployeeIDTypeSap is accepted: the "as" cast gives null for a null argument
            // or another implementation, and reading OriginalSapObject then throws
            // NullReferenceException.
            SAPbobsCOM.EmployeeIDType _piemployeeidtype = (pIEmployeeIDType as EmployeeIDTypeSap).OriginalSapObject;
            dynamic sapResult = Wrapper.Wrapper.GetWrapper(employeeidtypeservice.Add(_piemployeeidtype),this);
            // The descriptor keeps a lambda that repeats the same COM Add call, so anything that
            // invokes GetOriginSAPValueMethod adds a second record rather than re-reading the
            // first.
            base.disposables.Add(new DisposeDecriptor(){BaseObject = sapResult , GetOriginSAPValueMethod = () => employeeidtypeservice.Add(_piemployeeidtype), NameMethod = "Add" });
            // Execute runs after the COM call has already returned, so it sees the service state
            // left by this operation, not the state before it.
            base.Execute(OriginalSapObject, "Add");
            // The assignment from dynamic converts at run time; if the wrapper returned by
            // GetWrapper is not an EmployeeIDTypeParams this throws RuntimeBinderException or
            // InvalidCastException.
            EmployeeIDTypeParams addResult = sapResult;
            return addResult ;
        }

        /// <summary>
        /// Updates an employee ID type.
        /// </summary>
        /// <param name="pIEmployeeIDType">Employee ID type data.</param>
        public void Update(EmployeeIDType pIEmployeeIDType)
        {
            SAPbobsCOM.EmployeeIDType _piemployeeidtype = (pIEmployeeIDType as EmployeeIDTypeSap).OriginalSapObject;
            employeeidtypeservice.Update(_piemployeeidtype);
            base.Execute(OriginalSapObject, "Update");
        }

        /// <summary>
        /// Deletes an employee ID type.
        /// </summary>
        /// <param name="pIEmployeeIDTypeParams">Key of the employee ID type.</param>
        public void Delete(EmployeeIDTypeParams pIEmployeeIDTypeParams)
        {
            // The argument must be an EmployeeIDTypeParamsSap; any other implementation makes the
            // "as" cast yield null and the property access throw NullReferenceException before the
            // COM call.
            SAPbobsCOM.EmployeeIDTypeParams _piemployeeidtypeparams = (pIEmployeeIDTypeParams as EmployeeIDTypeParamsSap).OriginalSapObject;
            employeeidtypeservice.Delete(_piemployeeidtypeparams);
            base.Execute(OriginalSapObject, "Delete");
        }

        /// <summary>
        /// Retrieves data for the specified employee ID type.
        /// </summary>
        /// <param name="pIEmployeeIDTypeParams">Key of the employee ID type.</param>
        /// <returns>EmployeeIDType</returns>
        public EmployeeIDType Get(EmployeeIDTypeParams pIEmployeeIDTypeParams)
        {
            SAPbobsCOM.EmployeeIDTypeParams _piemployeeidtypeparams = (pIEmployeeIDTypeParams as EmployeeIDTypeParamsSap).OriginalSapObject;
            dynamic sapResult = Wrapper.Wrapper.GetWrapper(employeeidtypeservice.Get(_piemployeeidtypeparams),this);
            // Each Get registers its own descriptor, so the disposables list grows by one entry
            // per call for as long as this service lives.
            base.disposables.Add(new DisposeDecriptor(){BaseObject = sapResult , GetOriginSAPValueMethod = () => employeeidtypeservice.Get(_piemployeeidtypeparams), NameMethod = "Get" });
            base.Execute(OriginalSapObject, "Get");
            EmployeeIDType getResult = sapResult;
            return getResult ;
        }

        /// <summary>
        /// Retrieves a list of employee ID types defined in the system.
        /// </summary>
        public EmployeeIDTypeParamsCollection GetList( )
        {
            dynamic sapResult = Wrapper.Wrapper.GetWrapper(employeeidtypeservice.GetList(),this);
            // The descriptor's lambda re-runs GetList, producing a fresh COM collection each time
            // it is invoked.
            base.disposables.Add(new DisposeDecriptor(){BaseObject = sapResult , GetOriginSAPValueMethod = () => employeeidtypeservice.GetList(), NameMethod = "GetList" });
            base.Execute(OriginalSapObject, "GetList");
            EmployeeIDTypeParamsCollection getListResult = sapResult;
            return getListResult ;
        }
        public override void DisposeImp()
        {
            // Releases the COM service; after this OriginalSapObject is null and every operation
            // on this instance throws NullReferenceException.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }


        public override object GetOriginalSapObject()
        {
            return employeeidtypeservice;
        }

        /// <summary>
        /// Replaces the underlying COM object without releasing the previous one; the caller owns
        /// that release.
        /// </summary>
        public override void SetOriginalSapObject(dynamic newObject)
        {
            employeeidtypeservice = newObject;
        }
    }
}
