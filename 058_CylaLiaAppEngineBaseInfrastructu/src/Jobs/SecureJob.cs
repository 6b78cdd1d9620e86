/*
 * Job that runs for a Session given at construction; the session is kept unchanged and exposed
 * only to subclasses.
 */
using System.Security.Principal;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using StructureMap;

namespace CylaLia.AppEngine.Base.Infrastructure.Jobs
{
    public abstract class SecureJob : Job
    {
        private readonly Session _session;

        protected SecureJob(Session session, IContainer container) : base(container)
        {
            _session = session;
        }

        protected Session Session { get { return _session; } }
    }
}
