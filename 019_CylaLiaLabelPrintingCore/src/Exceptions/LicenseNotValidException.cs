/*
 * Plain exception class; its constructors forward directly to System.Exception, optionally with a
 * message.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class LicenseNotValidException : Exception
    {
        public LicenseNotValidException() : base()
        { }

        public LicenseNotValidException(string message) : base(message)
        { }
    }
}
