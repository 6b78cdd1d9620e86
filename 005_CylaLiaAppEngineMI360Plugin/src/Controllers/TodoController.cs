/*
 * Exposes Task records as a secured OData endpoint. Every action resolves ITodoService from the
 * container and delegates to it. GET actions support OData query options through EnableQuery.
 * PATCH reads the current record, applies the delta to it, and saves the whole object through the
 * same Update call that PUT uses.
 */
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.MI360.Plugin.Api.Services;
using CylaLia.AppEngine.MI360.Plugin.Models.Todo;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;

namespace CylaLia.AppEngine.MI360.Plugin.Controllers
{
    public class TodoController : AppEngineODataSecureController<Task>
    {
        [EnableQuery]
        [HttpGet]
        public IEnumerable<Task> Get()
        {
            var service = GetService<ITodoService>();
            return service.GetAll();
        }
        [HttpGet]
        [EnableQuery]
        public SingleResult<Task> Get(string key)
        {
            var service = GetService<ITodoService>();
            // The single item is wrapped in a one-element queryable so EnableQuery can apply
            // options such as $select to it.
            return SingleResult.Create(new List<Task>() { service.Get(key) }.AsQueryable());
        }

        [HttpPost]
        public IHttpActionResult Post(Task add)
        {
            var service = GetService<ITodoService>();
            return Ok(service.Add(add));
        }

        [HttpPut]
        public IHttpActionResult Put(string key, Task task)
        {
            var service = GetService<ITodoService>();
            return Ok(service.Update(key, task));
        }

        [HttpPatch]
        public IHttpActionResult Patch(string key, DeepDelta<Task> patch)
        {
            var service = GetService<ITodoService>();
            var objectToPatch = service.Get(key);
            // Only the properties carried in the delta are changed on the loaded object. The rest
            // keep their stored values before the full object is written back.
            patch.Patch(objectToPatch);
            return Ok(service.Update(key, objectToPatch));
        }

        [HttpDelete]
        public IHttpActionResult Delete(string key)
        {
            var service = GetService<ITodoService>();
            service.Delete(key);
            // Delete returns an empty OK response rather than the removed item.
            return Ok();
        }
    }
}
