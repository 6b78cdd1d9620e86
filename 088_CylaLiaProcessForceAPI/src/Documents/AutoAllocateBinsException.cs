/*
 * Declares a serializable exception type that adds no state and only passes its message, inner
 * exception or serialized data on to the System.Exception constructors.
 */
namespace CylaLia.ProcessForce.API.Documents
{
    [System.Serializable]
    public class AutoAllocateBinsException : System.Exception
    {
        public AutoAllocateBinsException() { }
        public AutoAllocateBinsException(string message) : base(message) { }
        /// <summary>
        /// The wrapped exception becomes InnerException, which keeps the underlying failure's
        /// details.
        /// </summary>
        public AutoAllocateBinsException(string message, System.Exception exception) : base(message, exception) { }
        /// <summary>
        /// Serialization calls this constructor when it rebuilds the exception from stored data.
        /// </summary>
        protected AutoAllocateBinsException(System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext context) : base(serializationInfo, context) { }
    }
}
