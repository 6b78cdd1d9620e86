/*
 * Exception with no additional state; the message and parameterless constructors both delegate to
 * System.Exception.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class DataCannotBeUpdatedException : Exception
    {
        public DataCannotBeUpdatedException(string message) : base(message)
        {
        }

        public DataCannotBeUpdatedException() : base()
        {
        }
    }
}
