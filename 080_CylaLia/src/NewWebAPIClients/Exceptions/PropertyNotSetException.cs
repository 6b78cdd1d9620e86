/*
 * An exception type whose only constructor takes no arguments and sets no message.
 */
using System;

namespace NewWebAPIClients.Exceptions
{
    public class PropertyNotSetException : Exception
    {
        public PropertyNotSetException() { }
    }
}
