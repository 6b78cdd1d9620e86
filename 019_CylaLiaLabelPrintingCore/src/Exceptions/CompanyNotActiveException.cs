/*
 * Bare exception type; its two constructors call the System.Exception base, with or without a
 * message.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class CompanyNotActiveException : Exception
    {
        public CompanyNotActiveException() : base()
        { }

        public CompanyNotActiveException(string message) : base(message)
        { }
    }
}
