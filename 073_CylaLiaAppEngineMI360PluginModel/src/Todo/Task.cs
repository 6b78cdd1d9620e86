using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.AppEngine.MI360.Plugin.Models.Todo
{
    /// <summary>
    /// Adds no members; its stored-record behaviour comes entirely from AppEngineEntity.
    /// </summary>
    public class Task : AppEngineEntity
    {
        // -------------------- Ctor

        public Task()
        {
        }
    }
}
