/*
 * Account type codes from zero: revenues, expenses and other.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoAccountTypes
    {
        at_Revenues = 0,
        at_Expenses = 1,
        at_Other = 2,
    }
}
