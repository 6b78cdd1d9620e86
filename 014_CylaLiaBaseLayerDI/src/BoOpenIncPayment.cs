/*
 * Open incoming payment method: no 0, then cash, checks, credit, bank transfer.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoOpenIncPayment
    {
        oip_No = 0,
        oip_Cash = 1,
        oip_Checks = 2,
        oip_Credit = 3,
        oip_BankTransfer = 4,
    }
}
