/*
 * Reuses every BusinessPartnersQueries method unchanged and adds no members of its own.
 */
using CylaLia.Core.DI.Database;
namespace CylaLia.ProcessForce.API.Queries.BusinessPartners
{
    public class HANABusinessPartnersQueries: BusinessPartnersQueries
    {
    }
}
