/*
 * Wraps an SAP Business One DI API KPIs service COM object behind the library's KPIsService
 * interface. Each method unwraps its wrapper arguments to the underlying SAP objects, calls the
 * service, and wraps any returned SAP object through Wrapper.GetWrapper with this instance as
 * parent. Methods that return objects also record a DisposeDecriptor in the inherited disposables
 * list, and every service operation ends by calling Execute with its own name. DisposeImp releases
 * the held COM object and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.KPIsService))]
    [Log]
    internal class KPIsServiceSap : BaseCOMBridge, KPIsService, System.IDisposable, IBaseSap
    {
        private SAPbobsCOM.KPIsService kpisservice;
        private string token;
        public SAPbobsCOM.KPIsService OriginalSapObject
        {
            [Log(AttributeExclude = true)]
            get
            {
                return kpisservice;
            }
            private set
            {
                kpisservice = value;
            }
        }
        #region constructor

        public KPIsServiceSap(SAPbobsCOM.KPIsService __kpisservice)
        {
            kpisservice = __kpisservice;
        }

        #endregion constructor

        #region methods
        public string Token
        {
            set
            {
                token = value;
            }
            [Log(AttributeExclude = true)]
            get
            {
                return token;
            }
        }
        public dynamic GetDataInterface(KPIsServiceDataInterfaces enumMSDI)
        {
            // The library's enum is mapped to the SAP enum before the COM call, because the
            // service accepts only the SAP type.
            SAPbobsCOM.KPIsServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.KPIsServiceDataInterfaces>(enumMSDI);
            // Casting the COM result to dynamic lets GetWrapper resolve its overload at runtime
            // from the actual returned object.
            var result = (object)Wrapper.Wrapper.GetWrapper((dynamic)kpisservice.GetDataInterface(_enummsdi), this);

            return result;
        }

        public dynamic GetDataInterfaceFromXMLFile(string bstrFileName)
        {

            var result = (object)Wrapper.Wrapper.GetWrapper((dynamic)kpisservice.GetDataInterfaceFromXMLFile(bstrFileName), this);

            return result;
        }

        public dynamic GetDataInterfaceFromXMLString(string bstrXMLString)
        {

            var result = (object)Wrapper.Wrapper.GetWrapper((dynamic)kpisservice.GetDataInterfaceFromXMLString(bstrXMLString), this);

            return result;
        }

        public KPIParams Add(KPI pIKPI)
        {
            // Only KPISap instances work here: any other KPI implementation makes the as-cast
            // null, and reading OriginalSapObject then throws NullReferenceException.
            var _pikpi = (pIKPI as KPISap).OriginalSapObject;
            var result = (dynamic)Wrapper.Wrapper.GetWrapper(kpisservice.Add(_pikpi), this);
            // The stored lambda repeats the same Add call on the same SAP object, so invoking it
            // performs a second Add rather than returning the first result.
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return kpisservice.Add(_pikpi); }, NameMethod = "Add" });
            // Execute runs only after the SAP call has returned, and receives the raw service
            // object and the operation name.
            Execute(OriginalSapObject, "Add");
            return (KPIParams)result;
        }

        public void Update(KPI pIKPI)
        {
            var _pikpi = (pIKPI as KPISap).OriginalSapObject;
            // Update and Delete return nothing, so they register no disposable.
            kpisservice.Update(_pikpi);
            Execute(OriginalSapObject, "Update");
        }

        public void Delete(KPIParams pIKPIParams)
        {
            var _pikpiparams = (pIKPIParams as KPIParamsSap).OriginalSapObject;
            kpisservice.Delete(_pikpiparams);
            Execute(OriginalSapObject, "Delete");
        }

        public KPI Get(KPIParams pIKPIParams)
        {
            var _pikpiparams = (pIKPIParams as KPIParamsSap).OriginalSapObject;
            var result = (dynamic)Wrapper.Wrapper.GetWrapper(kpisservice.Get(_pikpiparams), this);
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return kpisservice.Get(_pikpiparams); }, NameMethod = "Get" });
            Execute(OriginalSapObject, "Get");
            return (KPI)result;
        }

        public KPIsParams GetList()
        {
            var result = (dynamic)Wrapper.Wrapper.GetWrapper(kpisservice.GetList(), this);
            // As with Add and Get, the lambda calls GetList again and yields a fresh list.
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return kpisservice.GetList(); }, NameMethod = "GetList" });
            Execute(OriginalSapObject, "GetList");
            return (KPIsParams)result;
        }

        #endregion methods

        public override void DisposeImp()
        {
            // The reference is nulled after release so that later reads of OriginalSapObject
            // return null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The previous object is replaced without being released, and the dynamic conversion
            // fails at runtime if newObject is not an SAP KPIs service.
            kpisservice = (dynamic)newObject;
        }

    }
}
