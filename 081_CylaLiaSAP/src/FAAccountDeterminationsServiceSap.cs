/*
 * Wraps an SAP Business One fixed-asset account determination service behind the BaseLayer.DI
 * interface. Each public method unwraps any BaseLayer argument to its SAP object, calls the same
 * method on the held COM service, wraps any SAP result through Wrapper.GetWrapper with this object
 * as owner, and then calls the inherited Execute with the method name. The held COM reference is
 * shared by all calls, can be swapped through SetOriginalSapObject, and is released by DisposeImp.
 */
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.FAAccountDeterminationsService))]
    internal class FAAccountDeterminationsServiceSap : BaseCOMBridge, BaseLayer.DI.FAAccountDeterminationsService
    {
        /// <summary>
        /// The COM service that every call forwards to. SetOriginalSapObject replaces it and
        /// DisposeImp sets it to null, so calls made after disposal dereference null.
        /// </summary>
        private SAPbobsCOM.FAAccountDeterminationsService faaccountdeterminationsservice;
        public SAPbobsCOM.FAAccountDeterminationsService OriginalSapObject
        {
            get
            {
                return faaccountdeterminationsservice;
            }
            private set
            {
                faaccountdeterminationsservice = value;
            }
        }
        public FAAccountDeterminationsServiceSap(SAPbobsCOM.FAAccountDeterminationsService __faaccountdeterminationsservice) : base()
        {
            faaccountdeterminationsservice = __faaccountdeterminationsservice;
        }
        private string token;
        public string Token { get { return token; } set { token = value; } }
        /// <summary>
        /// Maps the layer enum to the SAP enum with ConvertEnum before calling SAP. Unlike Get, Add
        /// and GetList, the three GetDataInterface methods register no dispose descriptor and do
        /// not call Execute.
        /// </summary>
        public object GetDataInterface(BaseLayer.DI.FAAccountDeterminationsServiceDataInterfaces enumMSDI)
        {
            SAPbobsCOM.FAAccountDeterminationsServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.FAAccountDeterminationsServiceDataInterfaces>(enumMSDI);
            var returnValue = Wrapper.Wrapper.GetWrapper(faaccountdeterminationsservice.GetDataInterface(_enummsdi), this);
            return returnValue;
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            var returnValue = Wrapper.Wrapper.GetWrapper(faaccountdeterminationsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
            return returnValue;
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            var returnValue = Wrapper.Wrapper.GetWrapper(faaccountdeterminationsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
            return returnValue;
        }
        public BaseLayer.DI.FAAccountDetermination Get(BaseLayer.DI.FAAccountDeterminationParams pIFAAccountDeterminationParams)
        {
            // If the argument is null or is not a FAAccountDeterminationParamsSap, the as-cast
            // yields null and reading OriginalSapObject throws NullReferenceException before SAP
            // is called.
            SAPbobsCOM.FAAccountDeterminationParams _pifaaccountdeterminationparams = (pIFAAccountDeterminationParams as FAAccountDeterminationParamsSap).OriginalSapObject;
            var returnValue = Wrapper.Wrapper.GetWrapper(faaccountdeterminationsservice.Get(_pifaaccountdeterminationparams), this);
            // The descriptor keeps the returned wrapper together with a lambda that repeats the
            // same SAP Get call on the captured params, so the raw SAP value can be fetched again
            // later under the name "Get".
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = returnValue, GetOriginSAPValueMethod = () => faaccountdeterminationsservice.Get(_pifaaccountdeterminationparams), NameMethod = "Get" });
            // Runs only after the SAP call has returned. If SAP throws, neither the descriptor nor
            // Execute is reached.
            Execute(OriginalSapObject, "Get");
            return returnValue;
        }
        public BaseLayer.DI.FAAccountDeterminationParams Add(BaseLayer.DI.FAAccountDetermination pIFAAccountDetermination)
        {
            // The same as-cast rule applies here: only a FAAccountDeterminationSap argument gets
            // through, and anything else throws NullReferenceException.
            SAPbobsCOM.FAAccountDetermination _pifaaccountdetermination = (pIFAAccountDetermination as FAAccountDeterminationSap).OriginalSapObject;
            var returnValue = Wrapper.Wrapper.GetWrapper(faaccountdeterminationsservice.Add(_pifaaccountdetermination), this);
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = returnValue, GetOriginSAPValueMethod = () => faaccountdeterminationsservice.Add(_pifaaccountdetermination), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return returnValue;
        }
        public void Delete(BaseLayer.DI.FAAccountDeterminationParams pIFAAccountDeterminationParams)
        {
            SAPbobsCOM.FAAccountDeterminationParams _pifaaccountdeterminationparams = (pIFAAccountDeterminationParams as FAAccountDeterminationParamsSap).OriginalSapObject;
            // Delete and Update return nothing, so nothing is wrapped or registered, and only
            // Execute follows the SAP call.
            faaccountdeterminationsservice.Delete(_pifaaccountdeterminationparams);
            Execute(OriginalSapObject, "Delete");
        }
        public void Update(BaseLayer.DI.FAAccountDetermination pIFAAccountDetermination)
        {
            SAPbobsCOM.FAAccountDetermination _pifaaccountdetermination = (pIFAAccountDetermination as FAAccountDeterminationSap).OriginalSapObject;
            faaccountdeterminationsservice.Update(_pifaaccountdetermination);
            Execute(OriginalSapObject, "Update");
        }
        public BaseLayer.DI.FAAccountDeterminationParamsCollection GetList()
        {
            var returnValue = Wrapper.Wrapper.GetWrapper(faaccountdeterminationsservice.GetList(), this);
            // The lambda calls GetList again with no arguments, so it reflects the list as SAP
            // returns it at that later time.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = returnValue, GetOriginSAPValueMethod = () => faaccountdeterminationsservice.GetList(), NameMethod = "GetList" });
            Execute(OriginalSapObject, "GetList");
            return returnValue;
        }
        public override void DisposeImp()
        {
            // Releases the COM object before clearing the reference, because once the reference is
            // null it can no longer be passed to the release call.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return faaccountdeterminationsservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast through dynamic is resolved at run time, so an object of the wrong type
            // fails only when this line runs.
            faaccountdeterminationsservice = (dynamic)newObject;
        }
    }
}
