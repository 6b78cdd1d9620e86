/*
 * Reuses every BusinessPartnersQueries method unchanged and adds no members of its own.
 */
namespace CylaLia.ProcessForce.API.Queries.BusinessPartners
{
    public class MSSQLBusinessPartnersQueries: BusinessPartnersQueries
    {
    }
}
