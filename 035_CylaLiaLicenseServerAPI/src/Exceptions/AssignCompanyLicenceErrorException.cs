/*
 * Internal exception, usable only in this assembly, with a default constructor and one that passes
 * a message to Exception.
 */
using System;

namespace CylaLia.LicenseServer.API.Exceptions
{
    internal class AssignCompanyLicenceErrorException : Exception
    {
        public AssignCompanyLicenceErrorException()
        {
        }

        public AssignCompanyLicenceErrorException(string message)
            : base(message)
        { 
        }
    }
}
