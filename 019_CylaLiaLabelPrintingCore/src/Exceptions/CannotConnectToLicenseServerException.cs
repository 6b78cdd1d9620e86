/*
 * Exception type with no fields of its own; both constructors forward to System.Exception,
 * optionally passing a message.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class CannotConnectToLicenseServerException : Exception
    {
        public CannotConnectToLicenseServerException() : base()
        {
        }
        public CannotConnectToLicenseServerException(string msg) : base(msg)
        {
        }
    }
}
