/*
 * Declares two amount categories, and act_Open at 0 is the default value.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum AmountCatTypeEnum
    {

        act_Open = 0,

        act_Invoiced = 1
    }
}
