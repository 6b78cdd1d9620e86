using CylaLia.AppEngine.Base.Infrastructure.Security;
using StructureMap;

namespace CylaLia.AppEngine.Base.Infrastructure.Services
{
    /// <summary>
    /// Base of the plug-ins' services that act for one session; they are created per request (or job run)
    /// from the container that holds that session.
    /// </summary>
    public abstract class BaseSecureService
    {
        protected BaseSecureService(Session session, IContainer container)
        {
            Session = session;
            Container = container;
        }

        protected Session Session { get; }

        /// <summary>The Core2 connection token of the session's company.</summary>
        protected string Token => Session?.Token;

        protected IContainer Container { get; }

        protected S GetService<S>() => Container.GetInstance<S>();
    }
}
