/*
 * Query kind: regular 0 or wizard 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoQueryTypeEnum
    {
        qtRegular = 0,
        qtWizard = 1,
    }
}
