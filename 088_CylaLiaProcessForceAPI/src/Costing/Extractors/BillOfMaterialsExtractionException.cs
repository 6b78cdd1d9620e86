/*
 * An ApplicationException subtype that adds no state of its own and only forwards a message, and
 * optionally an inner exception, to its base class.
 */
using System;

namespace CylaLia.ProcessForce.API.Costing.Extractors
{
    public class BillOfMaterialsExtractionException : ApplicationException
    {
        public BillOfMaterialsExtractionException(string message)
            : base(message)
        {
        }
        public BillOfMaterialsExtractionException(string message, Exception ex)
            : base(message, ex)
        {
        }
    }
}
