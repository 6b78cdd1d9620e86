/*
 * Exception that ItemCostingEntry's validation throws when its rolled entries are missing or
 * duplicated for a warehouse, or for a warehouse and routing.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Costing.New
{
    [Serializable]
    internal class ItemCostingValidationException : Exception
    {
        public ItemCostingValidationException()
        {
        }

        public ItemCostingValidationException(string message) : base(message)
        {
        }

        public ItemCostingValidationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data, matching the Serializable attribute.
        /// </summary>
        protected ItemCostingValidationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
