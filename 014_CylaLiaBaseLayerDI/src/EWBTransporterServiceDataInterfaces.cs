/*
 * Selects the GetDataInterface result for EWBTransporterService, with members numbered 0 to 2
 * implicitly.
 */
namespace CylaLia.BaseLayer.DI {
   public enum EWBTransporterServiceDataInterfaces {
   ewbtsEWBTransporter,
   ewbtsEWBTransporterParamsCollection,
   ewbtsEWBTransporterParams,
}
}
