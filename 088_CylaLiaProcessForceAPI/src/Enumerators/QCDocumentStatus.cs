using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    /// <summary>
    /// Codes pair by position, so WaitingNCMR (4) is stored as "WN".
    /// </summary>
    [EnumType(new int[] { 1, 2, 3, 4, 5 }, new[] { "CR", "ST", "OH", "WN", "CL" }, 1)]
    public enum QCDocumentStatus
    {
        Created = 1,
        Started = 2,
        OnHold = 3,
        WaitingNCMR = 4,
        Closed = 5,
        // Not stored: it has no code and is written as Created.
        Cancelled = 6
    }
}
