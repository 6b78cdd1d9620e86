/*
 * Three document reference kinds: payment reference, ISR and document number.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoBpsDocTypes
    {
        bpdt_PaymentReference = 0,
        bpdt_ISR = 1,
        bpdt_DocNum = 2,
    }
}
