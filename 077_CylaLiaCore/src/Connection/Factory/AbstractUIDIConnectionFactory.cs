/*
 * Base for factories that choose an IUIDIConnection by a connection-type string, with a handler
 * that records a creation failure in LastException and rethrows it.
 */
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.Custom;
using System;

namespace CylaLia.Core.Connection.Factory
{
    using Logging = PostSharp.Patterns.Diagnostics;
    public abstract class AbstractUIDIConnectionFactory
    {
        protected Exception LastException;
        /// <summary>
        /// How ConnectionType values map to connections is left to each subclass.
        /// </summary>
        public abstract IUIDIConnection CreateConnection(string ConnectionType);
        protected IUIDIConnection CreateConnectionHandler(string ConnectionType)
        {
            try
            {
                return CreateConnection(ConnectionType);
            }
            catch (Exception e)
            {
                LastException = e;
                throw e;
            }
        }
    }
}
