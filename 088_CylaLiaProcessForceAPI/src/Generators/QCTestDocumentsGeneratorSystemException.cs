using System;
using PostSharp.Patterns.Diagnostics;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Generators
{
    [Log]
    [Serializable]
    public class QCTestDocumentsGeneratorSystemException : Exception
    {
		
        public QCTestDocumentsGeneratorSystemException()
        {
        }

        public QCTestDocumentsGeneratorSystemException(string message) : base(message)
        {
        }

        public QCTestDocumentsGeneratorSystemException(string message, Exception inner) : base(message, inner)
        {
        }
		
		/// <summary>
		/// Lets the runtime rebuild this exception from serialized data. Removing it breaks
		/// deserialization even though the class is marked [Serializable].
		/// </summary>
		protected QCTestDocumentsGeneratorSystemException(
		SerializationInfo info,
		StreamingContext context) : base(info, context ){}
		
		
    }
}
