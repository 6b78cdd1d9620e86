namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData
{
    using CylaLia.AppEngine.Base.Infrastructure.IoC;
    using System.Net.Http;
    using Microsoft.AspNet.OData;

    /// <summary>
    /// Base OData controller that resolves services from the current request's dependency scope, so
    /// each request gets its own resolution.
    /// </summary>
    public abstract class AppEngineODataController<T> : ODataController where T : AppEngineEntity
    {
        protected TS GetService<TS>()
        {
            return this.Request.GetDependencyScope().GetService<TS>();
        }
    }
}
