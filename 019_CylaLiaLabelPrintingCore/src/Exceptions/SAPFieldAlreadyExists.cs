/*
 * Bare exception type; both constructors forward to System.Exception, with or without a message.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class SAPFieldAlreadyExists : Exception
    {
        public SAPFieldAlreadyExists() : base()
        { }

        public SAPFieldAlreadyExists(string message) : base(message)
        { }
    }
}
