/*
 * Declares an exception type with no state of its own; its three constructors pass message and
 * inner exception straight to Exception.
 */
using System;

namespace CylaLia.Core.Licencing
{
    public class AssignCompanyLicenceException : Exception
    {
        public AssignCompanyLicenceException()
        { }

        public AssignCompanyLicenceException(string message)
            : base(message)
        { }

        public AssignCompanyLicenceException(string message, Exception ex)
            : base(message, ex)
        { }
    }
}
