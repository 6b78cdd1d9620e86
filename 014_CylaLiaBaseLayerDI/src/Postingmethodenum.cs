/*
 * Five posting methods, valued 0 through 4 by declaration order.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum PostingMethodEnum
    {
        pmGLAccountBankAccount,
        pmBussinessPartnerBankAccount,
        pmInterimAccountBankAccount,
        pmExternalReconciliation,
        pmIgnore
    }
}
