/*
 * Message-only exception: the two constructors pass through to System.Exception and define nothing
 * further.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class PrinterNotEnabledException : Exception
    {
        public PrinterNotEnabledException() : base()
        {
        }
        public PrinterNotEnabledException(string message) : base(message)
        {
        }
    }
}
