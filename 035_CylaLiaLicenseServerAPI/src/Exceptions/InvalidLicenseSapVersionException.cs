/*
 * Assembly-internal exception that adds nothing to Exception beyond constructors with and without
 * a message.
 */
using System;

namespace CylaLia.LicenseServer.API.Exceptions
{
    internal class InvalidLicenseSapVersionException : Exception
    {
        public InvalidLicenseSapVersionException()
        {
        }

        public InvalidLicenseSapVersionException(string message) : base(message)
        {
        }
    }
}
