/*
 * Declares an exception type that carries nothing beyond what Exception holds; each constructor
 * passes its arguments directly to the base.
 */
using System;

namespace CylaLia.Core.Licencing
{
    public class GeneralLicenceErrorException : Exception
    {
        public GeneralLicenceErrorException()
        { }

        public GeneralLicenceErrorException(string message)
            : base(message)
        { }

        public GeneralLicenceErrorException(string message, Exception ex)
            : base(message, ex)
        { }
    }
}
