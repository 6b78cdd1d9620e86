/*
 * Inherits all queries unchanged; query text follows DbType, not this class.
 */
namespace CylaLia.AppEngine.BulkChangePlugin.Queries
{
    public class QueriesMSSQL : Queries
    {
    }
}
