/*
 * Defines an exception type with only a parameterless constructor, carrying Exception's default
 * message.
 */
using System;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    class BillOfMaterialsDoesNotExistException : Exception
    {
        public BillOfMaterialsDoesNotExistException() : base() { }

    }
}
