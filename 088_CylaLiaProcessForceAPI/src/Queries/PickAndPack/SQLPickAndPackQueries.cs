/*
 * Adds no members, relying on PickAndPackBaseQuerties to satisfy IPickAndPackQueries.
 */
namespace CylaLia.ProcessForce.API.Queries.PickAndPack
{
    public class SQLPickAndPackQueries : PickAndPackBaseQuerties, IPickAndPackQueries
    {
        public SQLPickAndPackQueries()
        {
        }
    }
}
