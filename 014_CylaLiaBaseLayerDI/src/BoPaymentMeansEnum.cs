/*
 * Payment means: check 0, bank transfer 1, bill of exchange 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoPaymentMeansEnum
    {
        bopmCheck = 0,
        bopmBankTransfer = 1,
        bopmBillOfExchange = 2,
    }
}
