namespace CylaLia.ProcessForce.API.Core.Bulk
{
    /// <summary>
    /// Indicates scope in which changed are made
    /// Add For OnBefor and OnAfterAdd events
    /// Update For OnBefor and OnAfterUpdate events
    /// All works for all events
    /// </summary>
    public enum ScopeofChangeType
    {
        /// <summary>
        /// Values match the Add, Update and All meanings described above.
        /// </summary>
        Add,
        Update,
        All
    }
}
