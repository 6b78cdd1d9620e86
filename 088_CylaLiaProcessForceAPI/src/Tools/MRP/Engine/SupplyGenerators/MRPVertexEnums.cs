/*
 * Relation kinds and a four-state vertex lifecycle starting at NotStarted (0).
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    public enum MRPRelationType
    {
        Material,
        CoproScrap
    }

    public enum MRPVertexStatus
    {
        NotStarted,
        Processing,
        Finished,
        Cancelled
    }
}
