/*
 * An ApplicationException subtype with no extra members; its constructors only hand the message
 * and optional inner exception to the base.
 */
using System;

namespace CylaLia.ProcessForce.API.Costing.Extractors
{
    public class ComponentCheckingException : ApplicationException
    {
        public ComponentCheckingException(string message)
            : base(message)
        {
        }
        public ComponentCheckingException(string message, Exception ex)
            : base(message, ex)
        {
        }
    }
}
