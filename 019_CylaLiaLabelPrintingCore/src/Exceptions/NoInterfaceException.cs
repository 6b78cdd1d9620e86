/*
 * Minimal exception subclass; both constructors delegate to System.Exception, adding no members.
 */
using System;
namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class NoInterfaceException : Exception
    {
        public NoInterfaceException() : base()
        { }
        public NoInterfaceException(string message) : base(message)
        { }
    }
}
