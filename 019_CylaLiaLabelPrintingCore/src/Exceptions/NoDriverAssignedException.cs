/*
 * Exception type carrying only an optional message, which both constructors pass to the
 * System.Exception base.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class NoDriverAssignedException : Exception
    {
        public NoDriverAssignedException() : base()
        {
        }
        public NoDriverAssignedException(string message) : base(message)
        {
        }
    }
}
