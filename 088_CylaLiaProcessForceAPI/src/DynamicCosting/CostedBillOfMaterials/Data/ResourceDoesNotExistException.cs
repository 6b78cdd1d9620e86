/*
 * Declares an exception type with only a parameterless constructor and no message.
 */
using System;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    class ResourceDoesNotExistException:Exception
    {
        public ResourceDoesNotExistException()
        {
        }
    }
}
