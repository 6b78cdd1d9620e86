/*
 * Declares a distinct exception type so callers can catch this case separately; it adds no fields,
 * and each constructor forwards its arguments unchanged to Exception.
 */
using System;

namespace CylaLia.Core.Licencing
{
    public class AssignedLicenceNotMatchSAPLicenceException : Exception
    {
        public AssignedLicenceNotMatchSAPLicenceException()
        { }

        public AssignedLicenceNotMatchSAPLicenceException(string message)
            : base(message)
        { }

        public AssignedLicenceNotMatchSAPLicenceException(string message, Exception ex)
            :base(message, ex)
        { }

    }
}
