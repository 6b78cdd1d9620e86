/*
 * Declares an exception type with the usual constructors, including the serialization constructor,
 * so it can carry a message and an inner exception.
 */
namespace CylaLia.ProcessForce.API.Generators
{
    #region using directives

    using PostSharp.Patterns.Diagnostics;
    using System;

    #endregion using directives

    [Log]
    [Serializable]

    public class BatchTemplateNotFoundException : Exception
    {
        public BatchTemplateNotFoundException()
        {
        }

        public BatchTemplateNotFoundException(string message) : base(message)
        {
        }

        public BatchTemplateNotFoundException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// The runtime serializer calls this to rebuild the exception from SerializationInfo; the
        /// [Serializable] attribute relies on it.
        /// </summary>
        protected BatchTemplateNotFoundException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
          : base(info, context) { }
    }
}
