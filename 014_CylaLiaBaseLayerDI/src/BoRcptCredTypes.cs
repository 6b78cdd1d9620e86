/*
 * Credit receipt kind: regular 0, telephone 1, internet transaction 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoRcptCredTypes
    {
        cr_Regular = 0,
        cr_Telephone = 1,
        cr_InternetTransaction = 2,
    }
}
