/*
 * Job holding an event bus Message fixed at construction; unlike EventBusDatabaseJob it has no
 * database connection and derives directly from Job.
 */
using CylaLia.AppEngine.EventBus;
using StructureMap;

namespace CylaLia.AppEngine.Base.Infrastructure.Jobs
{
    public abstract class EventBusJob : Job
    {
        private readonly Message _message;

        protected EventBusJob(IContainer container, Message message)
        : base(container)
        {
            _message = message;
        }

        public Message Message
        {
            get
            {
                return _message;
            }
        }
    }
}
