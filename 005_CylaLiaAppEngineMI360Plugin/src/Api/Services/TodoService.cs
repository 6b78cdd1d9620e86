using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.MI360.Plugin.Models.Todo;

namespace CylaLia.AppEngine.MI360.Plugin.Api.Services
{
    /// <summary>
    /// The to-dos of TodoController on the plug-in's DataSource; a key that no to-do has is a NotFoundException.
    /// </summary>
    public class TodoService : ITodoService
    {
        private readonly DataSource _dataSource;

        public TodoService(DataSource dataSource)
        {
            _dataSource = dataSource;
        }

        /// <summary>
        /// Sorted by Id and copied into a new list, so callers never enumerate the store directly.
        /// </summary>
        public IEnumerable<Task> GetAll() => _dataSource.Tasks.Values.OrderBy(t => t.Id).ToList();

        public Task Get(string key)
        {
            // A null key is reported as not found and is never passed on to the store.
            if (key == null || !_dataSource.Tasks.TryGetValue(key, out var task))
                throw new NotFoundException(nameof(Task), key);
            return task;
        }

        public Task Add(Task task)
        {
            // A missing Id gets a fresh GUID in format "N": 32 hex digits with no hyphens.
            if (string.IsNullOrEmpty(task.Id)) task.Id = Guid.NewGuid().ToString("N");
            // A duplicate Id throws and never overwrites the stored to-do.
            if (!_dataSource.Tasks.TryAdd(task.Id, task))
                throw new InvalidOperationException($"Task {task.Id} already exists");
            return task;
        }

        public Task Update(string key, Task task)
        {
            // Throws NotFoundException for an unknown key, so Update never adds a to-do.
            Get(key);
            // The key in the route wins over any Id sent in the body.
            task.Id = key;
            _dataSource.Tasks[key] = task;
            return task;
        }

        public void Delete(string key)
        {
            if (key == null || !_dataSource.Tasks.TryRemove(key, out _))
                throw new NotFoundException(nameof(Task), key);
        }
    }
}
