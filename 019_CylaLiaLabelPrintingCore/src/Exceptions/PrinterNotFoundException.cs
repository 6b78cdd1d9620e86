/*
 * Exception subclass adding no state; each constructor delegates to System.Exception, optionally
 * with a message.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class PrinterNotFoundException : Exception
    {
        public PrinterNotFoundException() : base()
        {
        }
        public PrinterNotFoundException(string message) : base(message)
        {
        }
    }
}
