/*
 * Wraps an SAPbobsCOM ValueMappingCommunicationService COM object behind the library's own
 * ValueMappingCommunicationService interface and forwards each call to it. Arguments that arrive
 * as library wrappers are unwrapped to their SAP objects through OriginalSapObject. SAP results
 * are wrapped with Wrapper.GetWrapper, which is passed this bridge. The Get and Add calls record a
 * DisposeDecriptor in the inherited disposables list, then every call reports its method name to
 * the inherited Execute.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ValueMappingCommunicationService))]
    internal class ValueMappingCommunicationServiceSap : BaseCOMBridge, ValueMappingCommunicationService
    {
        /// <summary>
        /// The held COM object. Every forwarding method reads it directly, and DisposeImp sets it
        /// to null.
        /// </summary>
        private SAPbobsCOM.ValueMappingCommunicationService valuemappingcommunicationservice;
        /// <summary>
        /// Only read and written through Token; no other shown method uses it.
        /// </summary>
        string token;
        public SAPbobsCOM.ValueMappingCommunicationService OriginalSapObject
        {
            get
            {
                return this.valuemappingcommunicationservice;
            }
            private set
            {
                valuemappingcommunicationservice = value;
            }
        }

        public ValueMappingCommunicationServiceSap(SAPbobsCOM.ValueMappingCommunicationService __valuemappingcommunicationservice)
        {
            this.valuemappingcommunicationservice = __valuemappingcommunicationservice;
        }

        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        public object GetDataInterface(ValueMappingCommunicationServiceDataInterfaces enumMSDI)
        {
            // The library enum is converted to the SAP enum before the call, because the COM
            // method accepts only its own type.
            SAPbobsCOM.ValueMappingCommunicationServiceDataInterfaces _pienummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ValueMappingCommunicationServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper(this.valuemappingcommunicationservice.GetDataInterface(_pienummsdi), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(this.valuemappingcommunicationservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(this.valuemappingcommunicationservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public ValueMappingCommunicationData GetVMCommunicationObject(ValueMappingCommunicationParams pIValueMappingCommunicationParams)
        {
            // The argument must be a ValueMappingCommunicationParamsSap. Any other type, or null,
            // makes the as-cast yield null, and reading OriginalSapObject then throws
            // NullReferenceException.
            SAPbobsCOM.ValueMappingCommunicationParams _pivaluemappingcommunicationparams = (pIValueMappingCommunicationParams as ValueMappingCommunicationParamsSap).OriginalSapObject;
            // Because ret is dynamic, its conversion to ValueMappingCommunicationData happens at
            // runtime on return.
            dynamic ret = Wrapper.Wrapper.GetWrapper(this.valuemappingcommunicationservice.GetVMCommunicationObject(_pivaluemappingcommunicationparams), this);
            // The lambda captures the unwrapped params and calls the SAP method again whenever it
            // is invoked; it does not return the stored result.
            disposables.Add(new DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => this.valuemappingcommunicationservice.GetVMCommunicationObject(_pivaluemappingcommunicationparams), NameMethod = "GetVMCommunicationObject" });
            Execute(OriginalSapObject, "GetVMCommunicationObject");
            return ret;
        }

        public ValueMappingCommunicationParams AddVMCommunicationObject(ValueMappingCommunicationData pIValueMappingCommunicationData)
        {
            // As in GetVMCommunicationObject, the argument must be the Sap wrapper type, or
            // reading OriginalSapObject throws.
            SAPbobsCOM.ValueMappingCommunicationData _pivaluemappingcommunicationdata = (pIValueMappingCommunicationData as ValueMappingCommunicationDataSap).OriginalSapObject;
            dynamic ret = Wrapper.Wrapper.GetWrapper(this.valuemappingcommunicationservice.AddVMCommunicationObject(_pivaluemappingcommunicationdata), this);
            disposables.Add(new DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => this.valuemappingcommunicationservice.AddVMCommunicationObject(_pivaluemappingcommunicationdata), NameMethod = "AddVMCommunicationObject" });
            Execute(OriginalSapObject, "AddVMCommunicationObject");
            return ret;
        }

        public void UpdateVMCommunicationObject(ValueMappingCommunicationData pIValueMappingCommunicationData)
        {
            SAPbobsCOM.ValueMappingCommunicationData _pivaluemappingcommunicationdata = (pIValueMappingCommunicationData as ValueMappingCommunicationDataSap).OriginalSapObject;
            // The SAP call returns nothing, so no wrapper or disposable entry is created here.
            this.valuemappingcommunicationservice.UpdateVMCommunicationObject(_pivaluemappingcommunicationdata);
            Execute(OriginalSapObject, "UpdateVMCommunicationObject");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, OriginalSapObject and GetOriginalSapObject return null, and any
            // forwarding call throws NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.valuemappingcommunicationservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type, but a null passes through
            // and is stored.
            this.valuemappingcommunicationservice = (SAPbobsCOM.ValueMappingCommunicationService)newObject;
        }
    }
}
