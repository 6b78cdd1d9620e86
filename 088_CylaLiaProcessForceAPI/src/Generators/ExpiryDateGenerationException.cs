/*
 * Declares a serializable exception type with the standard constructor set; it adds no fields, so
 * its type alone tells it apart in a catch clause.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Generators
{
    [LogAttribute]
    [Serializable]
    public class ExpiryDateGenerationException : Exception
    {
		
	    public ExpiryDateGenerationException()
        {
        }

        public ExpiryDateGenerationException(string message) : base(message)
        {
        }

        public ExpiryDateGenerationException(string message, Exception inner) : base(message, inner)
        {
        }
		
		/// <summary>
		/// Rebuilds the message and inner exception from serialized data when the exception is
		/// deserialized.
		/// </summary>
		protected ExpiryDateGenerationException(
		SerializationInfo info,
		StreamingContext context) : base(info, context ){}
    }
}
