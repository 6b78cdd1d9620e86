namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    /// <summary>
    /// Planning states of a vertex; once Finished, the Status setter ignores changes.
    /// </summary>
    public enum MRPVertexStatus
    {
        Unprocessed,
        Reserved,
        Planned,
        Infeasible,
        Finished
    }
}
