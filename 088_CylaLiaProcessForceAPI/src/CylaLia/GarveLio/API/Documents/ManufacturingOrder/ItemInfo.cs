/*
 * Holds an item's code, revision and decimal quantity, and defines the exception types for
 * bill-of-materials, revision and item problems in the manufacturing order API. Each exception
 * adds no members of its own and only passes its message, inner exception or serialization data to
 * the base Exception.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    /// <summary>
    /// With no access modifier this class is internal to its assembly, while the exception types
    /// beside it are public.
    /// </summary>
    class ItemInfo
    {
        public string ItemCode { get; set; }
        public string Revision { get; set; }
        public decimal Quantity { get; set; }
        /// <summary>
        /// Casts the decimal Quantity to double, which can round: 0.12345678901234567890m comes
        /// back as the nearest double, with fewer significant digits.
        /// </summary>
        public double GetQuantity() => (double)Quantity;
    }
    public class BillOfMaterialsNotExistsException : Exception
    {
        public BillOfMaterialsNotExistsException()
        {
        }

        public BillOfMaterialsNotExistsException(string message)
            : base(message)
        {
        }

        public BillOfMaterialsNotExistsException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data by handing it to the base Exception
        /// constructor.
        /// </summary>
        protected BillOfMaterialsNotExistsException(
          System.Runtime.Serialization.SerializationInfo serializationInfo,
          System.Runtime.Serialization.StreamingContext streamingContext)
          : base(serializationInfo, streamingContext)
        {
        }
    }
    public class BillOfMaterialsNotValidException : Exception
    {
        public BillOfMaterialsNotValidException()
        {
        }

        public BillOfMaterialsNotValidException(string message)
            : base(message)
        {
        }

        public BillOfMaterialsNotValidException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public BillOfMaterialsNotValidException(
          System.Runtime.Serialization.SerializationInfo serializationInfo,
          System.Runtime.Serialization.StreamingContext streamingContext)
          : base(serializationInfo, streamingContext)
        {
        }
    }

    /// <summary>
    /// Serializable marks this exception type for runtime serialization, and the protected
    /// constructor below restores it from the stored data.
    /// </summary>
    [Serializable]
    public class BillOfMaterialsRevisionsMismmatchException : Exception
    {
        public BillOfMaterialsRevisionsMismmatchException()
        {
        }

        public BillOfMaterialsRevisionsMismmatchException(string message)
            : base(message)
        {
        }

        public BillOfMaterialsRevisionsMismmatchException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected BillOfMaterialsRevisionsMismmatchException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }

    public class CantChangeBillOfMateriaCodeInThisStatusException : Exception
    {
        public CantChangeBillOfMateriaCodeInThisStatusException()
        {
        }

        public CantChangeBillOfMateriaCodeInThisStatusException(string message)
            : base(message)
        {
        }

        public CantChangeBillOfMateriaCodeInThisStatusException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected CantChangeBillOfMateriaCodeInThisStatusException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
          : base(info, context)
        {
        }
    }
    /// <summary>
    /// Offers only a parameterless and a message constructor, so no inner exception can be attached
    /// when it is created.
    /// </summary>
    public class InvalidRevisionException : Exception
    {
        public InvalidRevisionException() { }
        public InvalidRevisionException(string message) : base(message) { }
    }

    /// <summary>
    /// Has only a message constructor, so every instance must be created with a message.
    /// </summary>
    public class NotValidItemException : Exception {
        public NotValidItemException(string message) : base(message) { }
    }

}
