/*
 * Three batch queue orders, coded 1 to 3; 0 names no member.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum BatchQueueType
    {
        FIFO = 1,
        FEFO = 2,
        FMFO = 3
    }
}
