namespace CylaLia.AppEngine.Base.Infrastructure.Controllers
{
    /// <summary>
    /// Base of the models the OData controllers serve (one entity set per controller).
    /// </summary>
    public abstract class AppEngineEntity
    {
    }
}
