/*
 * Two execution options: onEachObject is 0 and Once is 1.
 */
namespace CylaLia.ProcessForce.API.Core.Bulk
{
    public enum ExecuteAtionType
    {
        onEachObject,
        Once
    }
}
