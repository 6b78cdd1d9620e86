using System;

namespace CylaLia.ProcessForce.API.Core.Bulk
{
    /// <summary>
    /// Type of Bulk modes supported by Action
    /// </summary>
    public enum BulkSupportedModes
    {
        /// <summary>
        /// All covers both Add and Update; None means the action takes no part in bulk mode.
        /// </summary>
        Add,
        Update,
        None,
        All
    }
}
