/*
 * Exception raised when a resource's costing data cannot be found. It passes message, inner
 * exception or serialization data to Exception unchanged and adds no state of its own.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Costing.New.Calculator
{
    [Serializable]
    class ResourceCostingNotFoundedException : Exception
    {
        public ResourceCostingNotFoundedException()
        {
        }

        public ResourceCostingNotFoundedException(string message) : base(message)
        {
        }

        public ResourceCostingNotFoundedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected ResourceCostingNotFoundedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
