/*
 * Inherits all BaseQueries queries unchanged and declares no members or overrides.
 */
namespace CylaLia.Serialization.Queries.BaseQueries
{
    class BaseQueriesHANA : BaseQueries 
    {
         
    }
}
