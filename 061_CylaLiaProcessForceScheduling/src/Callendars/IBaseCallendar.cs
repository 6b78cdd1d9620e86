namespace CylaLia.ProcessForce.Scheduling.Callendars
{
    /// <summary>
    /// Working calendar of a resource; BaseCallendar is the standard one.
    /// </summary>
    internal interface IBaseCallendar
    {
    }
}
