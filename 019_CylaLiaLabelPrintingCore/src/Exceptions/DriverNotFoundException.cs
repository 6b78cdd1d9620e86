/*
 * Exception type with no extra fields; both constructors defer to System.Exception for message
 * handling.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class DriverNotFoundException : Exception
    {
        public DriverNotFoundException() : base()
        {
        }
        public DriverNotFoundException(string message) : base(message)
        {
        }
    }
}
