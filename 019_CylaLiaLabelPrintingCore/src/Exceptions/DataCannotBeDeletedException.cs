/*
 * Exception type adding no data; the empty and message constructors each delegate to the
 * System.Exception base.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class DataCannotBeDeletedException : Exception
    {
        public DataCannotBeDeletedException() : base()
        {
        }

        public DataCannotBeDeletedException(string message) : base(message)
        {
        }
    }
}
