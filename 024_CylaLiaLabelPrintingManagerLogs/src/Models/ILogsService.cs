namespace CylaLia.LabelPrinting.Manager.Logs.Models
{
    /// <summary>
    /// The logs screen's local service (LogsService exports it); the screen calls no member of it.
    /// </summary>
    public interface ILogsService
    {
    }
}
