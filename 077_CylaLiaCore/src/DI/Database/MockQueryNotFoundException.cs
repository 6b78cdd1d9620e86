/*
 * Internal exception with the standard message, inner-exception and serialization constructors.
 * With no access modifier it is visible only inside its assembly.
 */
using System;
using System.Linq;

namespace CylaLia.Core.DI.Database
{
    /// <summary>
    /// Query from idenfier not found Exception
    /// </summary>
    [Serializable]
    class MockQueryNotFoundException : Exception
    {
        public MockQueryNotFoundException()
        {
        }

        public MockQueryNotFoundException(string message)
            : base(message)
        {
        }

        public MockQueryNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Called by the serialization runtime to rebuild the exception from stored data.
        /// </summary>
        protected MockQueryNotFoundException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

    }
}
