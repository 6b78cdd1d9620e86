using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;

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

        /// <summary>The to-do's key (the OData entity set's key; the service gives it to a new to-do).</summary>
        [Key]
        public string Id { get; set; }
    }
}
