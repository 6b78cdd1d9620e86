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
        Fixed = 4,
        // The PDC terminal's (075) reading of a resource's downtime status code: none, R, I, W.
        NoDowntime = 0,
        Repair = 5,
        Idle = 6,
        Waiting = 7
    }
}
