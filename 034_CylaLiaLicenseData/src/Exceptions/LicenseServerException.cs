/*
 * Exception types that carry a string code alongside the usual message and inner exception.
 * LicenseServerException and LicenseServerNotFound both derive from BaseLicenseServerException and
 * pass every argument straight through. Catching the base type therefore covers both, while the
 * concrete type tells them apart.
 */
using System;

namespace CylaLia.License.Data.Exceptions
{
    public class BaseLicenseServerException : Exception
    {
        /// <summary>
        /// With only a code, Message falls back to the default text of Exception, so Code is the
        /// only specific information.
        /// </summary>
        public BaseLicenseServerException(string code)
        {
            Code = code;
        }
        public BaseLicenseServerException(string code, string message) : base(message)
        {
            Code = code;
        }
        public BaseLicenseServerException(string code, string message, Exception ex) : base(message, ex)
        {
            Code =code;
        }

        public string Code { get; set; }
    }
    public class LicenseServerException : BaseLicenseServerException
    {
        public LicenseServerException(string code) : base(code) { }

        public LicenseServerException(string code, string message) : base(code, message) { }
        public LicenseServerException(string code, string message, Exception ex) : base(code, message, ex) { }
    }

    public class LicenseServerNotFound : BaseLicenseServerException
    {
        public LicenseServerNotFound(string code) : base(code) { }

        public LicenseServerNotFound(string code, string message) : base(code, message) { }
        public LicenseServerNotFound(string code, string message, Exception ex) : base(code, message, ex) { }
    }
}
