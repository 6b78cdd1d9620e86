/*
 * Credit or debit choice, with codCredit at zero as the default.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum CreditOrDebitEnum
    {
        codCredit = 0,

        codDebit = 1,
    }
}
