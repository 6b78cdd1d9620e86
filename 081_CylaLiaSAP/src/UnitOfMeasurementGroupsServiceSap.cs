/*
 * Wraps the SAP DI API service for unit-of-measurement groups behind the CylaLia
 * UnitOfMeasurementGroupsService interface. Each call unwraps its argument to the underlying
 * SAPbobsCOM object, forwards it to the held COM service, wraps the COM result with
 * Wrapper.GetWrapper using this bridge as parent, and then calls the inherited Execute with the
 * method name. Get, Add and GetList also record a DisposeDecriptor in the inherited disposables
 * list. That descriptor holds a lambda that repeats the same COM call. DisposeImp releases the
 * held COM service, so this instance is not usable after disposal.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Wrapper;
	using CylaLia.SAP.Common;
    using CylaLia.SAP.BaseCom;

    [Wraps(WrapperType = typeof(SAPbobsCOM.UnitOfMeasurementGroupsService))]
    class UnitOfMeasurementGroupsServiceSap : BaseCOMBridge, UnitOfMeasurementGroupsService
    {
        /// <summary>
        /// The held COM service; every forwarding method and DisposeImp go through it, and
        /// SetOriginalSapObject can swap it.
        /// </summary>
        private SAPbobsCOM.UnitOfMeasurementGroupsService unitofmeasurementgroupsservice;
        public SAPbobsCOM.UnitOfMeasurementGroupsService OriginalSapObject { get { return ((SAPbobsCOM.UnitOfMeasurementGroupsService)unitofmeasurementgroupsservice); } private set { unitofmeasurementgroupsservice = value; } }

        public UnitOfMeasurementGroupsServiceSap(SAPbobsCOM.UnitOfMeasurementGroupsService __unitofmeasurementgroupsservice)
        {
            unitofmeasurementgroupsservice =  __unitofmeasurementgroupsservice;
        }

        string token;
        public string Token { get { return token; } set { token = value; } }

        public object GetDataInterface(UnitOfMeasurementGroupsServiceDataInterfaces enumMSDI)
        {
            // The CylaLia enum is converted to the matching SAPbobsCOM enum before the COM call;
            // the result is wrapped but, unlike Get, is not added to disposables.
            SAPbobsCOM.UnitOfMeasurementGroupsServiceDataInterfaces obj = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.UnitOfMeasurementGroupsServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper(unitofmeasurementgroupsservice.GetDataInterface(obj), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(unitofmeasurementgroupsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(unitofmeasurementgroupsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public UnitOfMeasurementGroup Get(UnitOfMeasurementGroupParams pIUnitOfMeasurementGroupParams)
        {
            // The as-cast yields null for a parameter that is not a
            // UnitOfMeasurementGroupParamsSap, so reading OriginalSapObject then throws
            // NullReferenceException.
            SAPbobsCOM.UnitOfMeasurementGroupParams _piunitofmeasurementgroupparams = (pIUnitOfMeasurementGroupParams as UnitOfMeasurementGroupParamsSap).OriginalSapObject;
            dynamic toReturn = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UnitOfMeasurementGroup>(unitofmeasurementgroupsservice.Get(_piunitofmeasurementgroupparams), this);
            // The descriptor keeps the wrapper together with a lambda that calls Get again with
            // the same captured params, under the name "Get".
            disposables.Add(new DisposeDecriptor { BaseObject = toReturn, GetOriginSAPValueMethod = () => { return unitofmeasurementgroupsservice.Get(_piunitofmeasurementgroupparams); }, NameMethod = "Get" });
            // Runs only after the COM call and the registration have succeeded; if Get throws,
            // nothing is registered.
            Execute(OriginalSapObject, "Get");
            return toReturn;
        }

        public UnitOfMeasurementGroupParams Add(UnitOfMeasurementGroup pIUnitOfMeasurementGroup)
        {
            // Needs a UnitOfMeasurementGroupSap wrapper; any other implementation fails here with
            // NullReferenceException.
            SAPbobsCOM.UnitOfMeasurementGroup _piunitofmeasurementgroup = (pIUnitOfMeasurementGroup as UnitOfMeasurementGroupSap).OriginalSapObject;
            dynamic toReturn = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UnitOfMeasurementGroupParams>(unitofmeasurementgroupsservice.Add(_piunitofmeasurementgroup), this);
            disposables.Add(new DisposeDecriptor { BaseObject = toReturn, GetOriginSAPValueMethod = () => { return unitofmeasurementgroupsservice.Add(_piunitofmeasurementgroup); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return toReturn;
        }

        public void Update(UnitOfMeasurementGroup pIUnitOfMeasurementGroup)
        {
            SAPbobsCOM.UnitOfMeasurementGroup _piunitofmeasurementgroup = (pIUnitOfMeasurementGroup as UnitOfMeasurementGroupSap).OriginalSapObject;
            // Update returns nothing, so no wrapper is built and no disposable is recorded.
            unitofmeasurementgroupsservice.Update(_piunitofmeasurementgroup);
            Execute(OriginalSapObject, "Update");
        }

        public void Delete(UnitOfMeasurementGroupParams pIUnitOfMeasurementGroupParams)
        {
            SAPbobsCOM.UnitOfMeasurementGroupParams _piunitofmeasurementgroupparams = (pIUnitOfMeasurementGroupParams as UnitOfMeasurementGroupParamsSap).OriginalSapObject;
            // Like Update, this only forwards the call before Execute.
            unitofmeasurementgroupsservice.Delete(_piunitofmeasurementgroupparams);
            Execute(OriginalSapObject, "Delete");
        }

        public UnitOfMeasurementGroupParamsCollection GetList()
        {
            // GetList takes no argument, so its registered lambda simply calls GetList again.
            dynamic toReturn = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UnitOfMeasurementGroupParamsCollection>(unitofmeasurementgroupsservice.GetList(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = toReturn, GetOriginSAPValueMethod = () => { return unitofmeasurementgroupsservice.GetList(); }, NameMethod = "GetList" });
            Execute(OriginalSapObject, "GetList");
            return toReturn;
        }

        public override void DisposeImp()
        {
            // Releases the COM service, then clears the field through the private setter; later
            // calls on this bridge would then hit a null field.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return unitofmeasurementgroupsservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object that cannot convert to
            // the service type throws here.
            unitofmeasurementgroupsservice = (dynamic)newObject;
        }
    }
}
