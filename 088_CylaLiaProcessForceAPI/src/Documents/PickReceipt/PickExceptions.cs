using System;

namespace CylaLia.ProcessForce.API.Documents.PickReceipt
{
    /// <summary>
    /// The batch quantities of a picked line do not add up to the line's quantity.
    /// </summary>
    public class BatchNumberQuantityMissMatchException : Exception
    {
        public BatchNumberQuantityMissMatchException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The serial numbers of a picked line do not match the line's quantity.
    /// </summary>
    public class SerialNumberQuantityMissMatchException : Exception
    {
        public SerialNumberQuantityMissMatchException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The same serial number is given more than once where the item's serials must be unique.
    /// </summary>
    public class SerialNumbersAreNotUniqueException : Exception
    {
        public SerialNumbersAreNotUniqueException(string message) : base(message)
        {
        }
    }
}
