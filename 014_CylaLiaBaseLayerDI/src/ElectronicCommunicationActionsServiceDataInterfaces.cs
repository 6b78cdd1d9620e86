/*
 * Selects the GetDataInterface result for ElectronicCommunicationActionsService, with members
 * numbered 0 to 5 implicitly.
 */
namespace CylaLia.BaseLayer.DI {
   public enum ElectronicCommunicationActionsServiceDataInterfaces {
   ecasEcmAction,
   ecasEcmActionParams,
   ecasEcmActionDocParams,
   ecasEcmActionLog,
   ecasEcmActionLogCollection,
   ecasEcmActionLogParams,
}
}
