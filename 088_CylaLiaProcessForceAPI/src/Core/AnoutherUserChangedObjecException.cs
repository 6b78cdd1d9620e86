using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Core
{
    /// <summary>
    /// Serializable together with the protected serialization constructor lets this exception cross
    /// AppDomain or remoting boundaries; subclasses must keep both.
    /// </summary>
    [Serializable]
    public class AnoutherUserChangedObjecException : Exception
    {
        public AnoutherUserChangedObjecException()
        {
        }

        public AnoutherUserChangedObjecException(string message) : base(message)
        {
        }

        public AnoutherUserChangedObjecException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Required by binary serialization to rebuild the exception, including its message and
        /// inner exception, from the serialized data.
        /// </summary>
        protected AnoutherUserChangedObjecException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
    }
}
