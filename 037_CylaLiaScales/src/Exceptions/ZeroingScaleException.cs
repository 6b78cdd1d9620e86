/*
 * Message-only exception that RadwagSerialScale2 throws when the zeroing replies do not have the
 * expected prefixes.
 */
using System;

namespace CylaLia.Scales.Exceptions
{
    public class ZeroingScaleException : Exception
    {
        public ZeroingScaleException(string message) : base(message) { }
    }
}
