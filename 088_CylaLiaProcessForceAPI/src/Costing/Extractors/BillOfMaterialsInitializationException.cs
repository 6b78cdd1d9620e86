/*
 * An ApplicationException subtype whose two constructors pass a message, or a message and the
 * exception that caused it, straight to the base class.
 */
using System;

namespace CylaLia.ProcessForce.API.Costing.Extractors
{
    public class BillOfMaterialsInitializationException : ApplicationException
    {
        public BillOfMaterialsInitializationException(string message)
            : base(message)
        {
        }
        public BillOfMaterialsInitializationException(string message, Exception ex)
            : base(message, ex)
        {
        }
    }
}
