/*
 * Plain exception type whose parameterless and message constructors pass straight through to
 * System.Exception.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class CannotConnectToSAPException : Exception
    {
        public CannotConnectToSAPException() : base()
        { }

        public CannotConnectToSAPException(string message) : base(message)
        { }
    }
}
