/*
 * A serializable exception that adds no fields or logic, so callers can tell it apart from other
 * exceptions only by its type. Its constructors forward a message, inner exception or
 * serialization data to Exception.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Actions
{
    [Serializable]
    public class SettlementAccountEnabledButNotFullyConfiguredException : Exception
    {
        public SettlementAccountEnabledButNotFullyConfiguredException()
        {
        }

        public SettlementAccountEnabledButNotFullyConfiguredException(string message) : base(message)
        {
        }

        public SettlementAccountEnabledButNotFullyConfiguredException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Protected so that derived types can chain to it during deserialization.
        /// </summary>
        protected SettlementAccountEnabledButNotFullyConfiguredException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
