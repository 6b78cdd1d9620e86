/*
 * Exception raised when rolled cost data for an item is missing, with the standard constructors,
 * including the protected one that serialization uses to rebuild it.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Costing.New.Calculator
{
    [Serializable]
    class CannotFindRolledCostDataForItemException : Exception
    {
        /// <summary>
        /// With no message given, the base Exception supplies its default message.
        /// </summary>
        public CannotFindRolledCostDataForItemException()
        {
        }

        public CannotFindRolledCostDataForItemException(string message) : base(message)
        {
        }

        public CannotFindRolledCostDataForItemException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected CannotFindRolledCostDataForItemException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
