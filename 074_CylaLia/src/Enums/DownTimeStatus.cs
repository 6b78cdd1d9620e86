namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    /// <summary>
    /// Values start at 1; 0 is not a member.
    /// </summary>
    public enum DownTimeStatus
    {
        Reported = 1,
        InProgress = 2,
        Working = 3,
        Fixed = 4
    }
}
