/*
 * Adapts an SAPbobsCOM NatureOfAssesseesService COM object to the library's
 * NatureOfAssesseesService interface. Each method unwraps any wrapper argument to its SAP object,
 * calls the same-named SAP method, and wraps any returned COM object through Wrapper.GetWrapper
 * with this instance as the second argument. The add, get and list methods also record a
 * DisposeDecriptor in disposables that holds the wrapper, a lambda repeating the SAP call, and the
 * method name. The add, update, delete, get and list methods then pass the SAP object and the
 * method name to Execute. DisposeImp releases the COM object and clears the reference, so it
 * should be the last call on an instance.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.NatureOfAssesseesService))]
    internal class NatureOfAssesseesServiceSap : BaseCOMBridge, NatureOfAssesseesService
    {
        /// <summary>
        /// The underlying COM service that every method of this class calls into; it is null after
        /// DisposeImp.
        /// </summary>
        private SAPbobsCOM.NatureOfAssesseesService natureofassesseesservice;

        /// <summary>
        /// Only stored and returned by the Token property; nothing in this class reads it.
        /// </summary>
        private string token;

        public SAPbobsCOM.NatureOfAssesseesService OriginalSapObject
        {
            get => this.natureofassesseesservice;
            private set => this.natureofassesseesservice = value;
        }

        public string Token
        {
            get => this.token;
            set => this.token = value;
        }

        public NatureOfAssesseesServiceSap(SAPbobsCOM.NatureOfAssesseesService __natureofassesseesservice)
        {
            this.natureofassesseesservice = __natureofassesseesservice;
        }

        public object GetDataInterface(NatureOfAssesseesServiceDataInterfaces enumMSDI)
        {
            // The library enum is converted to the SAP enum first, because the COM method accepts
            // only the SAP type.
            var sapEnum = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.NatureOfAssesseesServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper(natureofassesseesservice.GetDataInterface(sapEnum), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(natureofassesseesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(natureofassesseesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public NatureOfAssesseeParams AddNatureOfAssessee(NatureOfAssessee pINatureOfAssessee)
        {
            // The argument must be a NatureOfAssesseeSap, because the as-cast yields null for a
            // null argument or any other implementation, and reading OriginalSapObject then throws
            // NullReferenceException.
            var _pinatureofassessee = (pINatureOfAssessee as NatureOfAssesseeSap).OriginalSapObject;
            dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.NatureOfAssesseeParams>(natureofassesseesservice.AddNatureOfAssessee(_pinatureofassessee), this);
            // The lambda captures the same unwrapped argument, so invoking it repeats this exact
            // SAP call, and NameMethod labels the entry.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => natureofassesseesservice.AddNatureOfAssessee(_pinatureofassessee), NameMethod = "AddNatureOfAssessee" });
            // Execute runs only after the SAP call has returned and the descriptor has been
            // registered.
            Execute(OriginalSapObject, "AddNatureOfAssessee");
            return result;
        }

        public void UpdateNatureOfAssessee(NatureOfAssessee pINatureOfAssessee)
        {
            var _pinatureofassessee = (pINatureOfAssessee as NatureOfAssesseeSap).OriginalSapObject;
            natureofassesseesservice.UpdateNatureOfAssessee(_pinatureofassessee);
            Execute(OriginalSapObject, "UpdateNatureOfAssessee");
        }

        public void DeleteNatureOfAssessee(NatureOfAssesseeParams pINatureOfAssesseeParams)
        {
            // Same precondition as the add method, but the argument must be a
            // NatureOfAssesseeParamsSap.
            var _pinatureofassesseeparams = (pINatureOfAssesseeParams as NatureOfAssesseeParamsSap).OriginalSapObject;
            natureofassesseesservice.DeleteNatureOfAssessee(_pinatureofassesseeparams);
            Execute(OriginalSapObject, "DeleteNatureOfAssessee");
        }

        public NatureOfAssessee GetNatureOfAssessee(NatureOfAssesseeParams pINatureOfAssesseeParams)
        {
            var _pinatureofassesseeparams = (pINatureOfAssesseeParams as NatureOfAssesseeParamsSap).OriginalSapObject;
            dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.NatureOfAssessee>(natureofassesseesservice.GetNatureOfAssessee(_pinatureofassesseeparams), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => natureofassesseesservice.GetNatureOfAssessee(_pinatureofassesseeparams), NameMethod = "GetNatureOfAssessee" });
            Execute(OriginalSapObject, "GetNatureOfAssessee");
            return result;
        }

        public NatureOfAssesseesParams GetNatureOfAssesseeList()
        {
            // Takes no argument, so the recorded lambda simply calls the list method again.
            dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.NatureOfAssesseesParams>(natureofassesseesservice.GetNatureOfAssesseeList(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => natureofassesseesservice.GetNatureOfAssesseeList(), NameMethod = "GetNatureOfAssesseeList" });
            Execute(OriginalSapObject, "GetNatureOfAssesseeList");
            return result;
        }

        public override void DisposeImp()
        {
          // The COM object is released before the field is nulled, and any later method call then
          // dereferences null.
          Memory.ReleaseCOMObject(OriginalSapObject);
          OriginalSapObject = (SAPbobsCOM.NatureOfAssesseesService) null;
        }

        public override object GetOriginalSapObject()
        {
            return natureofassesseesservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The direct cast throws InvalidCastException when newObject is not a SAP
            // NatureOfAssesseesService, so the field keeps its old value.
            natureofassesseesservice = (SAPbobsCOM.NatureOfAssesseesService) newObject;
        }
    }
}
