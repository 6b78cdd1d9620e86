/*
 * Defines an ApplicationException for a document that cannot be found, carrying a message and
 * optionally the exception that caused it.
 */
using System;

namespace CylaLia.ProcessForce.API.Assigners.Base
{
#pragma warning disable S110 // Inheritance tree of classes should not be too deep
    public class DocumentNotFoundException : ApplicationException
    {
        public DocumentNotFoundException(string message) : base(message)
        {
        }

        public DocumentNotFoundException(string message, Exception ex) : base(message, ex)
        {
        }
    }
#pragma warning restore S110 // Inheritance tree of classes should not be too deep
}
