/*
 * Declares an exception type that adds nothing to Exception except its name and the PostSharp
 * logging aspect; all four constructors forward to the matching base constructor.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using System.Runtime.Serialization;



namespace CylaLia.ProcessForce.API.Generators
{
    [LogAttribute]
    [global::System.Serializable]
    public class ItemDetailsNotFoundException : Exception
    {
		
        public ItemDetailsNotFoundException()
        {
        }

        public ItemDetailsNotFoundException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception available as InnerException.
        /// </summary>
        public ItemDetailsNotFoundException(string message, Exception inner) : base(message, inner)
        {
        }
		
		protected ItemDetailsNotFoundException(
		SerializationInfo info,
		StreamingContext context) : base(info, context ){}
		
		 
	}
}
