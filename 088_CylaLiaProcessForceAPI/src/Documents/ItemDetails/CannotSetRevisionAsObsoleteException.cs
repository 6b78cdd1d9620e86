/*
 * Exception type holding only a caller-supplied message, passed unchanged to the base Exception.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    public class CannotSetRevisionAsObsoleteException : Exception
    {
        public CannotSetRevisionAsObsoleteException(string message) : base(message)
        {
        }
    }
}
