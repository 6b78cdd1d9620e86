/*
 * Base for factories that open an IDIConnection from credentials and close one by token, with a
 * wrapper that records creation failures before rethrowing them.
 */
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.Custom;
using System;

namespace CylaLia.Core.Connection.Factory
{
    using Logging = PostSharp.Patterns.Diagnostics;

    public abstract class AbstractDIConnectionFactory
    {
        /// <summary>
        /// Set only by CreateConnectionHandler; a later successful call leaves it unchanged.
        /// </summary>
        protected Exception LastException;
        public abstract IDIConnection CreateConnection(Credentials credentials);
        public abstract void Disconnect(string Token);
        protected IDIConnection CreateConnectionHandler(Credentials credentials)
        {
            try
            {
                return CreateConnection(credentials);
            }
            catch (Exception e)
            {
                LastException = e;
                throw e;
            }
        }
    }
}
