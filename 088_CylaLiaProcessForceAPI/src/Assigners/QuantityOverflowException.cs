/*
 * Defines an ApplicationException for a quantity that exceeds its allowed amount, optionally
 * wrapping a cause.
 */
using System;

namespace CylaLia.ProcessForce.API.Assigners
{
    public class QuantityOverflowException : ApplicationException
    {
        public QuantityOverflowException(string message) : base(message) { }

        public QuantityOverflowException(string message, Exception ex) : base(message, ex) { }
    }
}
