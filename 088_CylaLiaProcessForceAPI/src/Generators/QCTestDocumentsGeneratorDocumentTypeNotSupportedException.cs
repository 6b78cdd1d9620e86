/*
 * Declares an exception type whose only added value is its distinct type; it is marked
 * Serializable and carries the Log aspect from PostSharp Diagnostics.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Generators
{
    [Log]
    [Serializable]
    public class QCTestDocumentsGeneratorDocumentTypeNotSupportedException : Exception
    {
		
        /// <summary>
        /// Leaves Message as the default text that the base Exception supplies.
        /// </summary>
        public QCTestDocumentsGeneratorDocumentTypeNotSupportedException()
        {
        }

        public QCTestDocumentsGeneratorDocumentTypeNotSupportedException(string message) : base(message)
        {
        }

        public QCTestDocumentsGeneratorDocumentTypeNotSupportedException(string message, Exception inner) : base(message, inner)
        {
        }
		
		protected QCTestDocumentsGeneratorDocumentTypeNotSupportedException(
		SerializationInfo info,
		StreamingContext context) : base(info, context ){}
    }
}
