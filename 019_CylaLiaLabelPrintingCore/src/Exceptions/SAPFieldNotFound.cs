/*
 * Exception class holding no extra data; its two constructors delegate to System.Exception.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Exceptions
{
    public class SAPFieldNotFound : Exception
    {
        public SAPFieldNotFound() : base()
        { }
        public SAPFieldNotFound(string message) : base(message)
        { }
    }
}
