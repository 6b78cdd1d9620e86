/*
 * Declares an exception type whose three constructors only forward the message and inner exception
 * to Exception.
 */
using System;

namespace CylaLia.Core.Licencing
{
    public class NoLicenceException : Exception
    {
        public NoLicenceException()
        { }

        public NoLicenceException(string message)
            : base(message)
        { }

        public NoLicenceException(string message, Exception ex)
            : base(message, ex)
        { }
    }
}
