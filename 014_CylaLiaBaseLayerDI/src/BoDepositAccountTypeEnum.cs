/*
 * Deposit account kind: bank account 0 or business partner 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDepositAccountTypeEnum
    {
        datBankAccount = 0,
        datBusinessPartner = 1,
    }
}
