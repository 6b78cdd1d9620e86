/*
 * Exception type without extra data; its constructors forward an optional message to
 * System.Exception.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class NotEntityObjectException : Exception
    {
        public NotEntityObjectException() : base()
        { }

        public NotEntityObjectException(string message) : base(message)
        { }
    }
}
