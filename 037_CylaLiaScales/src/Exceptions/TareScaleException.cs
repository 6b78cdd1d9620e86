/*
 * Message-only exception that RadwagSerialScale2 throws when the tare replies do not have the
 * expected prefixes.
 */
using System;

namespace CylaLia.Scales.Exceptions
{
    public class TareScaleException : Exception
    {
        public TareScaleException(string message) : base(message)
        {
        }
    }
}
