/*
 * Exception that carries only a message; neither constructor adds any state beyond what
 * System.Exception already holds.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class CannotUpdateOrInstallDbObjectsException : Exception
    {
        public CannotUpdateOrInstallDbObjectsException() : base()
        { }

        public CannotUpdateOrInstallDbObjectsException(string message) : base(message)
        { }
    }
}
