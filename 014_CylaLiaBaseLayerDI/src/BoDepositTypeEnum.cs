/*
 * Deposit contents: checks 0, credit 1, cash 2, BOE 3.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDepositTypeEnum
    {
        dtChecks = 0,
        dtCredit = 1,
        dtCash = 2,
        dtBOE = 3,
    }
}
