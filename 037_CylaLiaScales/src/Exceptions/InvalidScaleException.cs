/*
 * Exception that carries only a message, used to report an invalid scale.
 */
using System;

namespace CylaLia.Scales.Exceptions
{
    public class InvalidScaleException : Exception
    {
        public InvalidScaleException(string message) : base(message) { }
    }
}
