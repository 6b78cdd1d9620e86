/*
 * Wraps an SAPbobsCOM DepartmentsService behind the CylaLia.BaseLayer.DI.DepartmentsService
 * interface. Before each SAP call it unwraps the arguments and converts the enums, and after the
 * call it wraps any COM result with Wrapper.GetWrapper, passing this bridge as its owner. Methods
 * that return a COM object add it to the inherited disposables list, with a delegate that repeats
 * the same SAP call. Each department operation then calls Execute with the method name. DisposeImp
 * releases the underlying COM service.
 */
using System;

using CylaLia.SAP.BaseCom;
namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DepartmentsService))]
    internal class DepartmentsServiceSap : BaseCOMBridge,CylaLia.BaseLayer.DI.DepartmentsService
    {
        /// <summary>
        /// The wrapped COM service. The constructor sets it, SetOriginalSapObject replaces it, and
        /// DisposeImp clears it through OriginalSapObject.
        /// </summary>
        private SAPbobsCOM.DepartmentsService departmentsservice;
#pragma warning disable IDE0044 // Add readonly modifier
        private string token;
#pragma warning restore IDE0044 // Add readonly modifier
        public SAPbobsCOM.DepartmentsService OriginalSapObject
        {
            get => departmentsservice;
            private set => departmentsservice = value;
        }
        public DepartmentsServiceSap(SAPbobsCOM.DepartmentsService __departmentsservice)
        {
            departmentsservice = __departmentsservice;
        }

        public string Token
        {
            get => token;
            set => token = value;
        }

        public object GetDataInterface(BaseLayer.DI.DepartmentsServiceDataInterfaces enumMSDI)
        {
            // The caller's enum is mapped to the SAP enum by ConvertEnum before the call, so the
            // two enums must share matching values.
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(departmentsservice.GetDataInterface(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DepartmentsServiceDataInterfaces>(enumMSDI)), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(departmentsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(departmentsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public BaseLayer.DI.DepartmentParams AddDepartment(BaseLayer.DI.Department pIDepartment)
        {
            // If the argument is not a DepartmentSap, the as-cast yields null and this line throws
            // NullReferenceException before SAP is called.
            var _pidepartment = (pIDepartment as DepartmentSap).OriginalSapObject;
            var sapParam = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DepartmentParams>(departmentsservice.AddDepartment(_pidepartment), this);
            // Each time the delegate is invoked it calls AddDepartment again with the same
            // department. It is stored together with the wrapper and the name "AddDepartment".
            disposables.Add(new DisposeDecriptor() { BaseObject = sapParam, GetOriginSAPValueMethod = () => { return departmentsservice.AddDepartment(_pidepartment); }, NameMethod = "AddDepartment" });
            // Execute is given the raw service and the method name only after the SAP call has
            // already run.
            Execute(OriginalSapObject, "AddDepartment");
            BaseLayer.DI.DepartmentParams _object = sapParam;
            return _object;
        }

        public void UpdateDepartment(BaseLayer.DI.Department pIDepartment)
        {
            SAPbobsCOM.Department p = (pIDepartment as DepartmentSap).OriginalSapObject;
            // The SAP call returns nothing here, so nothing is added to disposables, unlike the
            // Add and Get methods.
            departmentsservice.UpdateDepartment(p);
            Execute(OriginalSapObject, "UpdateDepartment");
        }

        public void DeleteDepartment(BaseLayer.DI.DepartmentParams pIDepartmentParams)
        {
            SAPbobsCOM.DepartmentParams p = (pIDepartmentParams as DepartmentParamsSap).OriginalSapObject;
            departmentsservice.DeleteDepartment(p);
            Execute(OriginalSapObject, "DeleteDepartment");
        }

        public BaseLayer.DI.Department GetDepartment(BaseLayer.DI.DepartmentParams pIDepartmentParams)
        {
            SAPbobsCOM.DepartmentParams _pidepartmentparams = (pIDepartmentParams as DepartmentParamsSap).OriginalSapObject;
            var sapParam = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Department>(departmentsservice.GetDepartment(_pidepartmentparams), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = sapParam, GetOriginSAPValueMethod = () => { return departmentsservice.GetDepartment(_pidepartmentparams); }, NameMethod = "GetDepartment" });
            Execute(OriginalSapObject,"GetDepartment");
            BaseLayer.DI.Department _object = sapParam;
            return _object;
        }

        public BaseLayer.DI.DepartmentsParams GetDepartmentList()
        {
            // The SAP list result is wrapped and registered the same way as GetDepartment, and its
            // delegate takes no captured argument.
            var value = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DepartmentsParams>(departmentsservice.GetDepartmentList(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = value, GetOriginSAPValueMethod = () => { return departmentsservice.GetDepartmentList(); }, NameMethod = "GetDepartmentList" });
            Execute(OriginalSapObject,"GetDepartmentList");
            BaseLayer.DI.DepartmentsParams _object = value;
            return _object;
        }

        public override void DisposeImp()
        {
            // After the release the field becomes null, so any later call on this instance fails
            // when it dereferences departmentsservice.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object tempObject = departmentsservice;
            return tempObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A direct cast, so an object of any other type throws InvalidCastException, while
            // null is accepted.
            this.departmentsservice = (SAPbobsCOM.DepartmentsService)newObject;
        }

    }
}
