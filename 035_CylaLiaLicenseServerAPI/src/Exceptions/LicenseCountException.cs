/*
 * Internal exception with default and message-taking constructors that add no state of their own.
 */
using System;

namespace CylaLia.LicenseServer.API.Exceptions
{
    internal class LicenseCountException : Exception
    {
        public LicenseCountException()
        {
        }

        public LicenseCountException(string message) : base(message)
        {
      
        }
    }
}
