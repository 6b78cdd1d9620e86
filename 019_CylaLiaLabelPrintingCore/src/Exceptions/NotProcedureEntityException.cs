/*
 * Bare exception class whose parameterless and message constructors simply call the
 * System.Exception base.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class NotProcedureEntityException : Exception
    {
        public NotProcedureEntityException() : base()
        { }
        public NotProcedureEntityException(string message) : base(message)
        { }
    }
}
