/*
 * Base for OData controllers that require the Admin role and carry the AppEngineExcludeInProd
 * marker.
 */
namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData
{
    using CylaLia.AppEngine.Base.Infrastructure.Annotation;
    using CylaLia.AppEngine.Base.Infrastructure.IoC;
    using System.Web.Http;
    using Microsoft.AspNet.OData;

    [AppEngineExcludeInProd]
    [Authorize(Roles = "Admin")]
    public abstract class AppEngineODataAdminController<T> : AppEngineODataController<T> where T : AppEngineEntity
    {
    }
}
