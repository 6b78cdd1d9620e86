using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ValueMappingService : IDisposable, IBaseSap
    {
        object GetDataInterface(ValueMappingServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        VM_B1ValuesData GetVMObject(ValueMappingParams pIValueMappingParams);
        ValueMappingParams AddVMObject(VM_B1ValuesData pIVM_B1ValuesData);
        void UpdateVMObject(VM_B1ValuesData pIVM_B1ValuesData);
        void RemoveVMObject(ValueMappingParams pIValueMappingParams);
        /// <summary>
        /// Both lookups take a VM_B1ValuesData. This one returns matching B1 values; the next
        /// returns its third-party values.
        /// </summary>
        VM_B1ValuesCollection GetMappedB1Value(VM_B1ValuesData pIVM_B1ValuesData);
        VM_ThirdPartyValuesCollection GetThirdPartyValuesForB1Value(VM_B1ValuesData pIVM_B1ValuesData);
        /// <summary>
        /// Removing a single mapped value takes the third-party entry itself, not a params key.
        /// </summary>
        void RemoveMappedValue(VM_ThirdPartyValuesData pIVM_ThirdPartyValuesData);
    }
}
