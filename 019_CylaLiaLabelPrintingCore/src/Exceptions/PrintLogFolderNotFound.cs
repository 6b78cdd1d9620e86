/*
 * Exception type with no fields of its own; both constructors forward to the System.Exception
 * base.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class PrintLogFolderNotFound : Exception
    {
        public PrintLogFolderNotFound() : base()
        {
        }

        public PrintLogFolderNotFound(string message) : base(message)
        {
        }
    }
}
