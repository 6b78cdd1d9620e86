/*
 * Six priorities offset by one: bopp_Priority_1 is 0 and bopp_Priority_6 is 5.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoPaymentPriorities
    {
        bopp_Priority_1 = 0,
        bopp_Priority_2 = 1,
        bopp_Priority_3 = 2,
        bopp_Priority_4 = 3,
        bopp_Priority_5 = 4,
        bopp_Priority_6 = 5,
    }
}
