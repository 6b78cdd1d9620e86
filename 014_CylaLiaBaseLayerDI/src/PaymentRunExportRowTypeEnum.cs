/*
 * Classifies a payment run export as general, pay on account or pay to account.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum PaymentRunExportRowTypeEnum
    {
        prtGeneral = 0,
        prtPayOnAccount = 1,
        prtPayToAccount = 2
    }
}
