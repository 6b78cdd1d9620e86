namespace CylaLia.ProcessForce.API.Core.ObsoleteMessage
{
    /// <summary>
    /// Messages given to [Obsolete] on members kept only for the older UDT-based objects.
    /// </summary>
    internal static class ObsoleteMessage
    {
        public const string UDTUDOIsNotSupported = "UDT based UDO is not supported; use the UDO members.";
    }
}
