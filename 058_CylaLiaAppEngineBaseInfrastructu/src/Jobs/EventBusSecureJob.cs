/*
 * Session-bound job that also holds an event bus Message. The session goes to SecureJob and the
 * message is kept here; both are fixed at construction and never replaced.
 */
using System.Security.Principal;
using CylaLia.AppEngine.EventBus;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using StructureMap;

namespace CylaLia.AppEngine.Base.Infrastructure.Jobs
{
    public abstract class EventBusSecureJob : SecureJob
    {
        private readonly Message _message;


        protected EventBusSecureJob(Session session, IContainer container, Message message) : base(session, container)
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
