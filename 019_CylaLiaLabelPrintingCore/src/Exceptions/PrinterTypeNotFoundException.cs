/*
 * Plain exception type; its constructors hand an optional message to System.Exception and hold
 * nothing more.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class PrinterTypeNotFoundException : Exception
    {
        public PrinterTypeNotFoundException() : base()
        {
        }
        public PrinterTypeNotFoundException(string message) : base(message)
        {
        }
    }
}
