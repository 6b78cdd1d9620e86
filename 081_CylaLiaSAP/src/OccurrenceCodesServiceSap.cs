/*
 * Exposes an SAP Business One occurrence codes service through the OccurrenceCodesService
 * interface. Each method unwraps wrapper arguments to their underlying SAPbobsCOM objects, calls
 * the COM service, and wraps any COM result with this instance as its owner. Add, Get and GetList
 * register the returned wrapper in the inherited disposables list. Add, Update, Delete, Get and
 * GetList call Execute with their method name once the COM call returns.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.OccurrenceCodesService))]
    internal class OccurrenceCodesServiceSap : BaseCOMBridge, OccurrenceCodesService
    {
        private SAPbobsCOM.OccurrenceCodesService occurrencecodesservice;
        public SAPbobsCOM.OccurrenceCodesService OriginalSapObject { get => occurrencecodesservice; private set => occurrencecodesservice = value; }

        public OccurrenceCodesServiceSap(SAPbobsCOM.OccurrenceCodesService __occurrencecodesservice)
        {
            occurrencecodesservice = __occurrencecodesservice;
        }
        string token;
        public string Token { get => token; set => token = value; }

        public object GetDataInterface(OccurrenceCodesServiceDataInterfaces enumMSDI)
        {
            // The wrapper enum is converted to the SAPbobsCOM enum before the call, and the
            // returned data interface comes back wrapped rather than raw.
            return Wrapper.Wrapper.GetWrapper(occurrencecodesservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.OccurrenceCodesServiceDataInterfaces>(enumMSDI)), this);

        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(occurrencecodesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);

        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(occurrencecodesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);

        }

        public OccurenceCodeParams Add(OccurenceCode pIOccurenceCode)
        {
            // The argument must be an OccurenceCodeSap. Otherwise the as cast yields null and
            // reading OriginalSapObject throws a NullReferenceException before any COM call is
            // made.
            SAPbobsCOM.OccurenceCode _pioccurencecode = (pIOccurenceCode as OccurenceCodeSap).OriginalSapObject;
            dynamic obj = occurrencecodesservice.Add(_pioccurencecode).GetWrapper(this);
            // The descriptor pairs the wrapper with a lambda that repeats the same COM Add call on
            // the same unwrapped argument, labelled with the method name.
            disposables.Add(new DisposeDecriptor { BaseObject = obj, GetOriginSAPValueMethod = () => occurrencecodesservice.Add(_pioccurencecode), NameMethod = "Add" });
            // Execute runs only after the COM call has completed and the result has been
            // registered.
            Execute(OriginalSapObject, "Add");
            return obj;
        }

        public void Update(OccurenceCode pIOccurenceCode)
        {
            SAPbobsCOM.OccurenceCode _pioccurencecode = (pIOccurenceCode as OccurenceCodeSap).OriginalSapObject;
            occurrencecodesservice.Update(_pioccurencecode);
            Execute(OriginalSapObject, "Update");

        }

        public void Delete(OccurenceCodeParams pIOccurenceCodeParams)
        {

            // The argument must be an OccurenceCodeParamsSap, or the null from the as cast throws
            // here.
            SAPbobsCOM.OccurenceCodeParams _pioccurencecodeparams = (pIOccurenceCodeParams as OccurenceCodeParamsSap).OriginalSapObject;
            occurrencecodesservice.Delete(_pioccurencecodeparams);
            Execute(OriginalSapObject, "Delete");
        }

        public OccurenceCode Get(OccurenceCodeParams pIOccurenceCodeParams)
        {
            SAPbobsCOM.OccurenceCodeParams _pioccurencecodeparams = (pIOccurenceCodeParams as OccurenceCodeParamsSap).OriginalSapObject;
            dynamic obj = occurrencecodesservice.Get(_pioccurencecodeparams).GetWrapper(this);
            disposables.Add(new DisposeDecriptor { BaseObject = obj, GetOriginSAPValueMethod = () => occurrencecodesservice.Get(_pioccurencecodeparams), NameMethod = "Get" });
            Execute(OriginalSapObject, "Get");
            return obj;
        }

        public OccurenceCodeParamsCollection GetList()
        {
            dynamic obj = occurrencecodesservice.GetList().GetWrapper(this);
            disposables.Add(new DisposeDecriptor { BaseObject = obj, GetOriginSAPValueMethod = () => occurrencecodesservice.GetList(), NameMethod = "GetList" });
            Execute(OriginalSapObject, "GetList");
            return obj;
        }

        public override void DisposeImp()
        {
            // The field is nulled after release, so any later call on this instance dereferences
            // null.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {
            return occurrencecodesservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion binds at runtime, so an object that is not an
            // SAPbobsCOM.OccurrenceCodesService fails here instead of at compile time.
            occurrencecodesservice = (dynamic)newObject;
        }
    }

}
