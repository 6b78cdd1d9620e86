/*
 * Defines an exception type with the usual message and inner-exception constructors, plus one that
 * joins a code and a message: code "E1" with message "expired" gives " E1 - expired", keeping the
 * leading space from the format string.
 */
using System;

namespace CylaLia.License.Client.Exceptions
{
    /// <summary>
    /// Serializable is not inherited from Exception, so it is repeated here; together with the
    /// protected SerializationInfo constructor it lets runtime serialization rebuild this
    /// exception.
    /// </summary>
    [Serializable]
    public class LicenseServerException : Exception
    {

        /// <summary>
        /// constructor
        /// </summary>
        public LicenseServerException()
        {
        }
        /// <summary>
        /// constructor
        /// </summary>
        public LicenseServerException(String message) : base(message)
        {
        }
        /// <summary>
        /// constructor
        /// </summary>
        public LicenseServerException(String message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        protected LicenseServerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
        /// <summary>
        /// constructor
        /// </summary>
        public LicenseServerException(String code, String message, Exception ex) : base(string.Format(" {0} - {1}", code, message), ex)
        {
        }
    }
}
