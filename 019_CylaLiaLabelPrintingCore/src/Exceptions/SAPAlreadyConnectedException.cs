/*
 * Exception with no members beyond its constructors, which both call the System.Exception base.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class SAPAlreadyConnectedException : Exception
    {
        public SAPAlreadyConnectedException() : base()
        { }

        public SAPAlreadyConnectedException(string message) : base(message)
        { }
    }
}
