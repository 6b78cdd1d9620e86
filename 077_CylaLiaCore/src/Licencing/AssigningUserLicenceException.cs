/*
 * Declares an exception type with no added state; its constructors only forward an optional
 * message and inner exception to Exception.
 */
using System;

namespace CylaLia.Core.Licencing
{
    public class AssigningUserLicenceException : Exception
    {
        public AssigningUserLicenceException()
        { }

        public AssigningUserLicenceException(string message)
            : base(message)
        { }

        public AssigningUserLicenceException(string message, Exception ex)
            : base(message, ex)
        { }
    }
}
