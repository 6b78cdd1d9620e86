/*
 * Inherits all queries from Queries unchanged; Query selects it for HANA.
 */
namespace CylaLia.AppEngine.BT360Plugin.Queries
{
    public class QueriesHANA : Queries
    {
    }
}
