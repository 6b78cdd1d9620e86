/*
 * Declares an internal helper that has only an empty constructor and holds no state.
 */
namespace CylaLia.ProcessForce.API.Scheduling.Helpers
{
    internal class ResourceOverloadHelper
    {
        public ResourceOverloadHelper()
        {
        }
    }
}
