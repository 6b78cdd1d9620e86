/*
 * Database job that also holds an event bus Message, fixed at construction and readable by any
 * caller through the public Message property.
 */
using CylaLia.AppEngine.EventBus;
using StructureMap;
using System.Data.Common;

namespace CylaLia.AppEngine.Base.Infrastructure.Jobs
{
    public abstract class EventBusDatabaseJob : DatabaseJob
    {
        private readonly Message _message;

        protected EventBusDatabaseJob(DbConnection dbConnection, IContainer container, Message message)
        : base(dbConnection, container)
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
