/*
 * Partner company kinds: company 0, private 1, government 2, employee 3.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoCardCompanyTypes
    {
        cCompany = 0,
        cPrivate = 1,
        cGovernment = 2,
        cEmployee = 3,
    }
}
