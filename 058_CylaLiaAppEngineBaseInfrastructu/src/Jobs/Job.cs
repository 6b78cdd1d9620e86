/*
 * Root of the job hierarchy: subclasses implement Call as the job's work. They reach the
 * StructureMap container through Container, GetService and Logger, and the last two resolve from
 * the container on every access.
 */
using NLog;
using StructureMap;

namespace CylaLia.AppEngine.Base.Infrastructure.Jobs
{
    public abstract class Job
    {
        private readonly IContainer _container;

        protected Job(IContainer container)
        {
            _container = container;
        }

        public abstract void Call();

        protected IContainer Container
        {
            get { return _container; }
        }

        protected Logger Logger
        {
            get { return Container.GetInstance<Logger>(); }
        }

        protected S GetService<S>()
        {
            return _container.GetInstance<S>();
        }
    }
}
