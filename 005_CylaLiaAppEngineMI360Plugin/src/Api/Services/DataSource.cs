using System.Collections.Concurrent;
using CylaLia.AppEngine.MI360.Plugin.Models.Todo;

namespace CylaLia.AppEngine.MI360.Plugin.Api.Services
{
    /// <summary>
    /// The to-dos, kept by the plug-in for the host's life (one instance: DIRegistry makes it a singleton).
    /// </summary>
    public class DataSource
    {
        public ConcurrentDictionary<string, Task> Tasks { get; } = new ConcurrentDictionary<string, Task>();
    }
}
