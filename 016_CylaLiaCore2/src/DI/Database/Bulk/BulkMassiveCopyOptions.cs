using System;

namespace CylaLia.Core2.DI.Database.Bulk
{
    /// <summary>
    /// Flag values are powers of two, so they can be combined; for example KeepIdentity | TableLock
    /// = 3, and Default (0) means no flags are set.
    /// </summary>
    [Flags]
    public enum BulkMassiveCopyOptions
    {
        /// <summary>
        /// <para>Use default settings for bulk insert</para>
        /// </summary>
        Default = 0,
        /// <summary>
        /// <para>Preserve source identity values. When not specified, identity vales are assigned by destination.</para>
        /// </summary>
        KeepIdentity = 1,
        /// <summary>
        /// <para>Obtain a bulk update lock for the duration of the bulk copy operation. When not specified, row locks are used.</para>
        /// </summary>
        TableLock = 2,
        /// <summary>
        /// <para>Use an internal transaction per batch. Start new transaction on each batch</para>
        /// </summary>
        UseInternalTransaction = 4
    }
}
