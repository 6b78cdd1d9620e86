namespace CylaLia.Core.DI.Database.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception type for issues during initialization of direct or mock data layer
    /// </summary>
    [Serializable]
    public class CouldNotInitializeIndirectDataLayerException : Exception
    {
        /// <summary>
        /// Default constructor mainly for serialization
        /// </summary>
        public CouldNotInitializeIndirectDataLayerException() { }
        /// <summary>
        /// Creates exception with message
        /// Message should describe reason for exception
        /// </summary>
        /// <param name="message"></param>
        public CouldNotInitializeIndirectDataLayerException(string message) : base(message) { }
        /// <summary>
        /// Creates exception with message and inner exception
        /// Inner exception is optional and should contain specific exception which caused this exception type
        /// </summary>
        /// <param name="message"></param>
        /// <param name="inner"></param>
        public CouldNotInitializeIndirectDataLayerException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Standard constructor for serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected CouldNotInitializeIndirectDataLayerException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
