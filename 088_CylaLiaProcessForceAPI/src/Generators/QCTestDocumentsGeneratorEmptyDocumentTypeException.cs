/*
 * Declares a serializable exception type whose constructors pass their arguments straight to
 * Exception, so the base class handles the message, the inner exception and the serialized state.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Generators
{
    /// <summary>
    /// The PostSharp Log aspect adds logging around the class's members.
    /// </summary>
    [LogAttribute]
    [Serializable]
    public class QCTestDocumentsGeneratorEmptyDocumentTypeException : Exception
    {
		
        public QCTestDocumentsGeneratorEmptyDocumentTypeException()
        {
        }

        public QCTestDocumentsGeneratorEmptyDocumentTypeException(string message) : base(message)
        {
        }

        public QCTestDocumentsGeneratorEmptyDocumentTypeException(string message, Exception inner) : base(message, inner)
        {
        }
		
		protected QCTestDocumentsGeneratorEmptyDocumentTypeException(
		SerializationInfo info,
		StreamingContext context) : base(info, context ){}
    }
}
