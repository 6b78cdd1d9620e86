/*
 * Explicit values run from latSetup = 1 to latReconciliation = 12, with no member at 0.
 */
namespace CylaLia.BaseLayer.DI {
   public enum EcmActionTypeEnum {
   latSetup = 1,
   latReport = 2,
   latDocumentAR = 3,
   latDocumentAP = 4,
   latDraft = 5,
   latOther = 6,
   latSkip = 7,
   latContingency = 8,
   latBpCheck = 9,
   latPaymentIncoming = 10,
   latPaymentOutgoing = 11,
   latReconciliation = 12,
}
}
