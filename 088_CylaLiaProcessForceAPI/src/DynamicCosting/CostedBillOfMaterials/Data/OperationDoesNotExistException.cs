using CylaLia.ProcessForce.API.Exceptions;
using System;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    /// <summary>
    /// Carries no message and no inner exception, so only the type itself tells a caller what
    /// failed.
    /// </summary>
    class OperationDoesNotExistException : Exception
    {
        public OperationDoesNotExistException() : base() { }
    }
}
