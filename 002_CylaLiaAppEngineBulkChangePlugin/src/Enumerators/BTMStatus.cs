/*
 * Bulk-update processing states, each stored as a one-letter code.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.AppEngine.BulkChangePlugin.Enumerators
{
    [EnumType(new[] { 1, 2, 3, 4, 5 }, new[] { "N", "U", "P", "S", "F" }, 1)]
    public enum BTMStatus
    {
        None = 1, StartUpdate, Processing, Success, Failure
    }
}
