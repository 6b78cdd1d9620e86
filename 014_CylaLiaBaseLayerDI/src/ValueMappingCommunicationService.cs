using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ValueMappingCommunicationService : IDisposable, IBaseSap
    {
        object GetDataInterface(ValueMappingCommunicationServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        /// <summary>
        /// Get takes a params key and Add returns one. Update takes the full data object, and this
        /// service has no remove.
        /// </summary>
        ValueMappingCommunicationData GetVMCommunicationObject(ValueMappingCommunicationParams pIValueMappingCommunicationParams);
        ValueMappingCommunicationParams AddVMCommunicationObject(ValueMappingCommunicationData pIValueMappingCommunicationData);
        void UpdateVMCommunicationObject(ValueMappingCommunicationData pIValueMappingCommunicationData);
    }
}
