/*
 * Declares nothing of its own and inherits each query from BaseSystemQueries.
 */
namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public class SQLSystemQueries : BaseSystemQueries, ISystemQueries
    {
    }
}
