using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.BusinessPartners;
namespace CylaLia.ProcessForce.API.Queries.BusinessPartners
{
    /// <summary>
    /// Adds nothing; the HANA engine uses the inherited shared queries unchanged.
    /// </summary>
    public class HANABusinessPartnersQueries: BusinessPartnersQueries
    {
    }
}
