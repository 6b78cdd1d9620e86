/*
 * Defines an ApplicationException raised for an unacceptable manage type, with or without an inner
 * cause.
 */
using System;

namespace CylaLia.ProcessForce.API.Assigners
{
    public class BadManageTypeException : ApplicationException
    {
        public BadManageTypeException(string message) : base(message)
        {
        }

        public BadManageTypeException(string message, Exception ex) : base(message, ex)
        {
        }
    }
}
