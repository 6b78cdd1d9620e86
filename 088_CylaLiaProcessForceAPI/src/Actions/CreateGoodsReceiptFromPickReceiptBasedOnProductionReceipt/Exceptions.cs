/*
 * Declares two exception types that carry no data beyond the base Exception,
 * ManufacturiongOrderIsClosedException and QuantityToLowForBackflushItemsException, each with the
 * usual empty, message and message-plus-inner constructors.
 */
namespace CylaLia.ProcessForce.API.Actions.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt
{
    using PostSharp.Patterns.Diagnostics;

    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Serializable together with the protected SerializationInfo constructor lets the exception be
    /// serialized and rebuilt, with the base restoring message and inner exception.
    /// </summary>
    [Serializable]
    public class ManufacturiongOrderIsClosedException : Exception
    {
        public ManufacturiongOrderIsClosedException() { }

        public ManufacturiongOrderIsClosedException(string message) : base(message) { }

        public ManufacturiongOrderIsClosedException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// PostSharp's Log attribute applies detailed logging to the deserialization constructor.
        /// </summary>
        [Log("detailed")]
        protected ManufacturiongOrderIsClosedException(
      SerializationInfo info,
      StreamingContext context) : base(info, context) { }

    }

    /// <summary>
    /// Same constructor set and serialization support as the exception above.
    /// </summary>
    [Serializable]
    public class QuantityToLowForBackflushItemsException : Exception
    {
        public QuantityToLowForBackflushItemsException() { }

        public QuantityToLowForBackflushItemsException(string message) : base(message) { }

        public QuantityToLowForBackflushItemsException(string message, Exception inner) : base(message, inner) { }

        [Log("detailed")]
        protected QuantityToLowForBackflushItemsException(
      SerializationInfo info,
      StreamingContext context) : base(info, context) { }

    }
}
