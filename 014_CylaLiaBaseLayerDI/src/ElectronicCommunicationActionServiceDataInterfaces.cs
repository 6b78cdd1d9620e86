/*
 * Selects the GetDataInterface result for ElectronicCommunicationActionService, with members
 * numbered 0 to 2 implicitly.
 */
namespace CylaLia.BaseLayer.DI {
   public enum ElectronicCommunicationActionServiceDataInterfaces {
   ecasECMCodeParamsCollection,
   ecasECMCodeParams,
   ecasECMActionStatusData,
}
}
