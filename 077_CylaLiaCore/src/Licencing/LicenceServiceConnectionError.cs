/*
 * Declares an exception type that keeps no state of its own; the message and inner exception go
 * unchanged to Exception.
 */
using System;

namespace CylaLia.Core.Licencing
{
    public class LicenceServiceConnectionError : Exception
    {
        public LicenceServiceConnectionError()
        { }

        public LicenceServiceConnectionError(string message)
            : base(message)
        { }

        public LicenceServiceConnectionError(string message, Exception ex)
            : base(message, ex)
        { }
    }
}
