/*
 * Adds no members, so every query comes from PickAndPackBaseQuerties.
 */
namespace CylaLia.ProcessForce.API.Queries.PickAndPack
{
    public class HAHAPickAndPackQueries : PickAndPackBaseQuerties, IPickAndPackQueries
    {
        public HAHAPickAndPackQueries()
        {

        }
    }
}
