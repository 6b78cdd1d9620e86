/*
 * Adapts the SAP Business One DI API depreciation types service to the CylaLia base-layer
 * interface. Each method unwraps base-layer arguments to their SAP originals, calls the SAP
 * service, and wraps any result with Wrapper.GetWrapper, passing this bridge as parent. Execute
 * from BaseCOMBridge follows every service call. Get, Add and GetList also register their results
 * in the inherited disposables list, and DisposeImp releases the wrapped COM object.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    [Wraps(WrapperType = typeof(SAPbobsCOM.DepreciationTypesService))]
    internal class DepreciationTypesServiceSap : BaseCOMBridge, DepreciationTypesService
    {
        /// <summary>
        /// The single SAP COM service instance; OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject all read or replace this field.
        /// </summary>
        SAPbobsCOM.DepreciationTypesService depreciationtypesservice;

        public SAPbobsCOM.DepreciationTypesService OriginalSapObject { get => depreciationtypesservice; private set => depreciationtypesservice = value; }

        public DepreciationTypesServiceSap(SAPbobsCOM.DepreciationTypesService __depreciationtypesservice)
        {
            depreciationtypesservice = __depreciationtypesservice;
        }

        string token;

        public string Token { get => token; set => token = value; }

        /// <summary>
        /// The base-layer enum is mapped to the SAP enum by ConvertEnum before the call, and the
        /// returned data interface is wrapped as a plain object.
        /// </summary>
        public object GetDataInterface(CylaLia.BaseLayer.DI.DepreciationTypesServiceDataInterfaces enumMSDI)

            => Wrapper.Wrapper.GetWrapper(depreciationtypesservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DepreciationTypesServiceDataInterfaces>(enumMSDI)), this);

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
            => Wrapper.Wrapper.GetWrapper(depreciationtypesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
            => Wrapper.Wrapper.GetWrapper(depreciationtypesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);

        public CylaLia.BaseLayer.DI.DepreciationType Get(CylaLia.BaseLayer.DI.DepreciationTypeParams pIDepreciationTypeParams)
        {
            // The as cast gives null for any argument that is not a DepreciationTypeParamsSap, so
            // reading OriginalSapObject then throws; only bridge-made params objects work here.
            SAPbobsCOM.DepreciationTypeParams _pidepreciationtypeparams = (pIDepreciationTypeParams as DepreciationTypeParamsSap).OriginalSapObject;
            var returnValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DepreciationType>(depreciationtypesservice.Get(_pidepreciationtypeparams), this);
            // The descriptor keeps the wrapped result, a closure that repeats the same SAP Get
            // with the same params, and the method name.
            disposables.Add(new DisposeDecriptor { BaseObject = returnValue, GetOriginSAPValueMethod = () => depreciationtypesservice.Get(_pidepreciationtypeparams), NameMethod = nameof(Get) });
            // Execute runs only after the SAP call has returned, receiving the service object and
            // the method name.
            Execute(OriginalSapObject, nameof(Get));
            return returnValue;
        }

        public CylaLia.BaseLayer.DI.DepreciationTypeParams Add(CylaLia.BaseLayer.DI.DepreciationType pIDepreciationType)
        {
            SAPbobsCOM.DepreciationType _pidepreciationtype = (pIDepreciationType as DepreciationTypeSap).OriginalSapObject;
            var returnValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DepreciationTypeParams>(depreciationtypesservice.Add(_pidepreciationtype), this);
            disposables.Add(new DisposeDecriptor { BaseObject = returnValue, GetOriginSAPValueMethod = () => depreciationtypesservice.Add(_pidepreciationtype), NameMethod = nameof(Add) });
            Execute(OriginalSapObject, nameof(Add));
            return returnValue;
        }

        /// <summary>
        /// Update and Delete return nothing, so unlike Get, Add and GetList they register no
        /// descriptor.
        /// </summary>
        public void Update(CylaLia.BaseLayer.DI.DepreciationType pIDepreciationType)
        {
            SAPbobsCOM.DepreciationType p = (pIDepreciationType as DepreciationTypeSap).OriginalSapObject;
            depreciationtypesservice.Update(p);
            Execute(OriginalSapObject, nameof(Update));
        }

        public void Delete(CylaLia.BaseLayer.DI.DepreciationTypeParams pIDepreciationTypeParams)
        {
            SAPbobsCOM.DepreciationTypeParams p = (pIDepreciationTypeParams as DepreciationTypeParamsSap).OriginalSapObject;
            depreciationtypesservice.Delete(p);
            Execute(OriginalSapObject, nameof(Delete));
        }

        public CylaLia.BaseLayer.DI.DepreciationTypeParamsCollection GetList()
        {
            var returnValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DepreciationTypeParamsCollection>(depreciationtypesservice.GetList(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = returnValue, GetOriginSAPValueMethod = () => depreciationtypesservice.GetList(), NameMethod = nameof(GetList) });
            Execute(OriginalSapObject, nameof(GetList));
            return returnValue;
        }

        public override void DisposeImp()
        {
            // The property is nulled after the release, so later reads through it see null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => depreciationtypesservice;

        /// <summary>
        /// The dynamic cast resolves the conversion to the SAP interface at run time, so a wrong
        /// object type fails only when assigned.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => depreciationtypesservice = (dynamic)newObject;
    }
}
