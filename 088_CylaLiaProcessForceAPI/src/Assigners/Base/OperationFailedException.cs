/*
 * Defines an ApplicationException signalling that an operation failed, optionally wrapping the
 * underlying exception.
 */
using System;

namespace CylaLia.ProcessForce.API.Assigners.Base
{
    public class OperationFailedException : ApplicationException
    {
        public OperationFailedException(string message) : base(message)
        {
        }

        public OperationFailedException(string message, Exception ex) : base(message, ex)
        {
        }
    }
}
