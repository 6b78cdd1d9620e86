namespace CylaLia.ProcessForce.API.Core.Bulk
{
    /// <summary>
    /// Early before commit, After commit
    /// </summary>
    public enum MomentOfExecution
    {
        /// <summary>
        /// BeforeCommit runs inside the change, so it can still affect the result; AfterCommit runs
        /// once data is stored.
        /// </summary>
        BeforeCommit,
        AfterCommit
    }
}
