/*
 * Lists the kinds of payment means; zero stands for not assigned.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum PaymentMeansTypeEnum
    {
        pmtNotAssigned = 0,
        pmtChecks = 1,
        pmtBankTransfer = 2,
        pmtCash = 3,
        pmtCreditCard = 4
    }
}
