/*
 * Partner type filter where 0 means all, then company, private, government.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoBusinessPartnerTypes
    {
        garAll = 0,
        garCompany = 1,
        garPrivate = 2,
        garGovernment = 3,
    }
}
