using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.DI.Database
{
    /// <summary>
    /// Serializable is required alongside the protected constructor below; without it the exception
    /// cannot cross an AppDomain or remoting boundary.
    /// </summary>
    [Serializable]
    public class DataLayerNotInitializedException : Exception
    {
        [Log("detailed")]
        //This is the default constructor
        public DataLayerNotInitializedException() { }

        [Log("detailed")]
        //Constructor needed for manually creating the exception
        public DataLayerNotInitializedException(string message)
            : base(message)
        {
        }

        [Log("detailed")]
        public DataLayerNotInitializedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Kept protected; the serializer reaches it by reflection, while other code uses the
        /// public constructors.
        /// </summary>
        [Log("detailed")]
        //Constructor needed for serialization when the exception propagates from a remoting server to the client.
        protected DataLayerNotInitializedException(
        System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

    }
}
