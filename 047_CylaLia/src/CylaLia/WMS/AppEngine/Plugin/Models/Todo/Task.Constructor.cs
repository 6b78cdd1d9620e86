/*
 * Gives the partial Task entity an empty parameterless constructor.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.WMS.AppEngine.Plugin.Models.Todo
{
    public partial class Task:AppEngineEntity
    {
        /// <summary>
        /// Only the implicit base AppEngineEntity constructor runs here.
        /// </summary>
        public Task()
        {

        }
    }
}
