/*
 * Exception with no state of its own; the two constructors just call the base class.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class NoCompanyFoundException : Exception
    {
        public NoCompanyFoundException() : base()
        { }

        public NoCompanyFoundException(string message) : base(message)
        { }
    }
}
