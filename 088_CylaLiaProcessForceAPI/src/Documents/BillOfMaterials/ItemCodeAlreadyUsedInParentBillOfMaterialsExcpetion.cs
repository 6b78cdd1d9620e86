/*
 * Declares an exception type with no members of its own, so callers can catch it apart from other
 * exceptions; each constructor only forwards its arguments to the matching System.Exception
 * constructor.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    public class ItemCodeAlreadyUsedInParentBillOfMaterialsExcpetion : Exception
    {
        public ItemCodeAlreadyUsedInParentBillOfMaterialsExcpetion()
        {
        }

        public ItemCodeAlreadyUsedInParentBillOfMaterialsExcpetion(string messaage) : base(messaage)
        {
        }

        public ItemCodeAlreadyUsedInParentBillOfMaterialsExcpetion(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds message and inner exception from serialized data through the base class.
        /// </summary>
        public ItemCodeAlreadyUsedInParentBillOfMaterialsExcpetion(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        {
        }
    }
}
