/*
 * General agreement is 0 and specific agreement is 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BlanketAgreementTypeEnum
    {
        atGeneral = 0,
        atSpecific
    }
}
