/*
 * Exception raised when item costing data is missing. Its key-based constructor builds the message
 * from the key's item code, revision and cost category.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Costing.New.Calculator
{
    [Serializable]
    class CannotFindCostingDataForItemException : Exception
    {
        /// <summary>
        /// The three key properties are read to format the message, so a null key throws
        /// NullReferenceException before the base constructor runs.
        /// </summary>
        public CannotFindCostingDataForItemException(ItemCostingKey itemCostingKey) : base(string.Format("Item Costing is missing ItemCode:{0} Revision:{1} CostCategory:{2}", itemCostingKey.ItemCode, itemCostingKey.Revision, itemCostingKey.CostCategory))
        {
        }
        public CannotFindCostingDataForItemException(string message) : base(message)
        {
        }

        public CannotFindCostingDataForItemException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected CannotFindCostingDataForItemException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
