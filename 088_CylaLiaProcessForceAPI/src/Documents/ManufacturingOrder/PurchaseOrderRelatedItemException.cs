/*
 * Exception type that can only be created with a message; it adds no fields or other constructors.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    public class PurchaseOrderRelatedItemException : Exception
    {
        public PurchaseOrderRelatedItemException(string message) : base(message)
        {
        }
    }
}
