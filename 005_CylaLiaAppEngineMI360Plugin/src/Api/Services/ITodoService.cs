using System.Collections.Generic;
using CylaLia.AppEngine.MI360.Plugin.Models.Todo;

namespace CylaLia.AppEngine.MI360.Plugin.Api.Services
{
    public interface ITodoService
    {
        IEnumerable<Task> GetAll();

        Task Get(string key);

        Task Add(Task task);

        Task Update(string key, Task task);

        void Delete(string key);
    }
}
