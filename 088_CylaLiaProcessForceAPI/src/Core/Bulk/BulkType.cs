/*
 * Two bulk operation kinds: Add is 0 and Update is 1.
 */
namespace CylaLia.ProcessForce.API.Core.Bulk
{
    public enum BulkType
    {
        Add,
        Update
    }
}
