/*
 * Adapts an SAP Business One DI API value-mapping service COM object to the
 * CylaLia.BaseLayer.DI.ValueMappingService interface. Each method unwraps its CylaLia argument to
 * the underlying SAPbobsCOM object, calls the COM method of the same name, and wraps any returned
 * COM object through Wrapper.GetWrapper with this bridge as parent. The value-mapping methods that
 * return objects also register a DisposeDecriptor and then call Execute with the method name. The
 * void methods only call Execute. The wrapped COM object is released in DisposeImp and can be
 * swapped through SetOriginalSapObject.
 */
#pragma warning disable 108
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ValueMappingService))]
    internal class ValueMappingServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ValueMappingService
    {
        private SAPbobsCOM.ValueMappingService valuemappingservice;
        /// <summary>
        /// Backing field for Token, which is only stored and returned here and never used by the
        /// calls below.
        /// </summary>
        private string sno;

        public SAPbobsCOM.ValueMappingService OriginalSapObject { get => valuemappingservice; private set => valuemappingservice = value; }

        public ValueMappingServiceSap(SAPbobsCOM.ValueMappingService __valuemappingservice)
        {
            valuemappingservice = __valuemappingservice;
        }
        public string Token { get => sno; set => sno = value; }

        public object GetDataInterface(ValueMappingServiceDataInterfaces enumMSDI)
        {

            // The CylaLia enum value is converted to the SAPbobsCOM enum of the same name before
            // the COM call, because the COM method accepts only its own enum type.
            SAPbobsCOM.ValueMappingServiceDataInterfaces _penummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ValueMappingServiceDataInterfaces>(enumMSDI);

            // The three GetDataInterface methods return a plain object and neither register a
            // DisposeDecriptor nor call Execute, unlike the VM methods below.
            var returnValue = Wrapper.Wrapper.GetWrapper(valuemappingservice.GetDataInterface(_penummsdi), this);
            return returnValue;
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {

            var returnValue = Wrapper.Wrapper.GetWrapper(valuemappingservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
            return returnValue;
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {

            var returnValue = Wrapper.Wrapper.GetWrapper(valuemappingservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
            return returnValue;
        }
        public VM_B1ValuesData GetVMObject(ValueMappingParams pIValueMappingParams)
        {

            // The argument must be a ValueMappingParamsSap. With any other implementation or null,
            // the as cast gives null and reading OriginalSapObject throws a NullReferenceException
            // before any COM call is made.
            SAPbobsCOM.ValueMappingParams _pivaluemappingparams = (pIValueMappingParams as ValueMappingParamsSap).OriginalSapObject;

            var returnValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.VM_B1ValuesData>(valuemappingservice.GetVMObject(_pivaluemappingparams), this);
            // The lambda reads the valuemappingservice field when it is invoked rather than
            // capturing its current value. After SetOriginalSapObject, GetOriginSAPValueMethod
            // repeats the call with the same unwrapped argument against the new COM object.
            disposables.Add(new DisposeDecriptor() { BaseObject = returnValue, GetOriginSAPValueMethod = () => valuemappingservice.GetVMObject(_pivaluemappingparams), NameMethod = "GetVMObject" });
            // Execute runs only after the COM call has returned. If the COM call throws, nothing
            // is registered and Execute is skipped.
            Execute(OriginalSapObject, "GetVMObject"); return returnValue;
        }
        public ValueMappingParams AddVMObject(VM_B1ValuesData pIVM_B1ValuesData)
        {

            SAPbobsCOM.VM_B1ValuesData _pivm_b1valuesdata = (pIVM_B1ValuesData as VM_B1ValuesDataSap).OriginalSapObject;

            var returnValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ValueMappingParams>(valuemappingservice.AddVMObject(_pivm_b1valuesdata), this);
            // As in GetVMObject, the stored lambda would call AddVMObject again if invoked, so it
            // repeats the add rather than reading back the earlier result.
            disposables.Add(new DisposeDecriptor() { BaseObject = returnValue, GetOriginSAPValueMethod = () => valuemappingservice.AddVMObject(_pivm_b1valuesdata), NameMethod = "AddVMObject" });
            Execute(OriginalSapObject, "AddVMObject"); return returnValue;
        }
        public void UpdateVMObject(VM_B1ValuesData pIVM_B1ValuesData)
        {

            SAPbobsCOM.VM_B1ValuesData _pivm_b1valuesdata = (pIVM_B1ValuesData as VM_B1ValuesDataSap).OriginalSapObject;

            // Nothing is returned here, so there is no wrapper and no DisposeDecriptor, and the
            // bridge only reports the call through Execute.
            valuemappingservice.UpdateVMObject(_pivm_b1valuesdata);
            Execute(OriginalSapObject, "UpdateVMObject");
        }
        public void RemoveVMObject(ValueMappingParams pIValueMappingParams)
        {

            SAPbobsCOM.ValueMappingParams _pivaluemappingparams = (pIValueMappingParams as ValueMappingParamsSap).OriginalSapObject;

            valuemappingservice.RemoveVMObject(_pivaluemappingparams);
            Execute(OriginalSapObject, "RemoveVMObject");
        }
        public VM_B1ValuesCollection GetMappedB1Value(VM_B1ValuesData pIVM_B1ValuesData)
        {

            SAPbobsCOM.VM_B1ValuesData _pivm_b1valuesdata = (pIVM_B1ValuesData as VM_B1ValuesDataSap).OriginalSapObject;

            var returnValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.VM_B1ValuesCollection>(valuemappingservice.GetMappedB1Value(_pivm_b1valuesdata), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = returnValue, GetOriginSAPValueMethod = () => valuemappingservice.GetMappedB1Value(_pivm_b1valuesdata), NameMethod = "GetMappedB1Value" });
            Execute(OriginalSapObject, "GetMappedB1Value"); return returnValue;
        }
        public VM_ThirdPartyValuesCollection GetThirdPartyValuesForB1Value(VM_B1ValuesData pIVM_B1ValuesData)
        {

            SAPbobsCOM.VM_B1ValuesData _pivm_b1valuesdata = (pIVM_B1ValuesData as VM_B1ValuesDataSap).OriginalSapObject;

            var returnValue = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.VM_ThirdPartyValuesCollection>(valuemappingservice.GetThirdPartyValuesForB1Value(_pivm_b1valuesdata), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = returnValue, GetOriginSAPValueMethod = () => valuemappingservice.GetThirdPartyValuesForB1Value(_pivm_b1valuesdata), NameMethod = "GetThirdPartyValuesForB1Value" });
            Execute(OriginalSapObject, "GetThirdPartyValuesForB1Value"); return returnValue;
        }
        public void RemoveMappedValue(VM_ThirdPartyValuesData pIVM_ThirdPartyValuesData)
        {

            // The argument must be a VM_ThirdPartyValuesDataSap, which is the same cast rule as
            // for the other parameters.
            SAPbobsCOM.VM_ThirdPartyValuesData _pivm_thirdpartyvaluesdata = (pIVM_ThirdPartyValuesData as VM_ThirdPartyValuesDataSap).OriginalSapObject;

            valuemappingservice.RemoveMappedValue(_pivm_thirdpartyvaluesdata);
            Execute(OriginalSapObject, "RemoveMappedValue");
        }
        public override void DisposeImp()
        {
            // After release the field is set to null, so any later method call on this bridge
            // throws a NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return valuemappingservice;
        }

        public override void SetOriginalSapObject(dynamic newObject)
        {
            // Because newObject is dynamic, the conversion to SAPbobsCOM.ValueMappingService is
            // checked at run time and throws if the object is not of that type.
            valuemappingservice = newObject;
        }

    }
}
