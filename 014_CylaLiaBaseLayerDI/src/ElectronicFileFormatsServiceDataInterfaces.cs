/*
 * Selects the GetDataInterface result for ElectronicFileFormatsService, with members numbered 0 to
 * 3 implicitly.
 */
namespace CylaLia.BaseLayer.DI {
   public enum ElectronicFileFormatsServiceDataInterfaces {
   effsImportFileParam,
   effsElectronicFileFormat,
   effsElectronicFileFormatsParams,
   effsElectronicFileFormatParams,
}
}
