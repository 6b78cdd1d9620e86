/*
 * Thin exception subclass whose only content is the optional message handed to the
 * System.Exception base.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class DataNotValidatedException : Exception
    {
        public DataNotValidatedException() : base()
        {
        }
        public DataNotValidatedException(string message) : base(message)
        {
        }
    }
}
