/*
 * Base for factories that build an IUIConnection without arguments; CreateConnectionHandler wraps
 * the subclass's CreateConnection, recording failures.
 */
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.Custom;
using System;

namespace CylaLia.Core.Connection.Factory
{
    using Logging = PostSharp.Patterns.Diagnostics;

    public abstract class AbstractUIConnectionFactory
    {
        protected Exception LastException;
        public abstract IUIConnection CreateConnection();
        protected IUIConnection CreateConnectionHandler()
        {
            try
            {
                return CreateConnection();
            }
            catch (Exception e)
            {
                // Overwrites any earlier failure; the exception still propagates to the caller.
                LastException = e;
                throw e;
            }
        }
    }
}
