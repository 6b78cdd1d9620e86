/*
 * Inherits all queries from Queries unchanged; Query selects it for SQL.
 */
namespace CylaLia.AppEngine.BT360Plugin.Queries
{
    public class QueriesMSSQL : Queries
    {
    }
}
