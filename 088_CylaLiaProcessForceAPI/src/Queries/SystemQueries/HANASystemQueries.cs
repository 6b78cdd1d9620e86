/*
 * Adds no members, so every ISystemQueries method comes from BaseSystemQueries.
 */
namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public class HANASystemQueries : BaseSystemQueries, ISystemQueries
    {
    }
}
