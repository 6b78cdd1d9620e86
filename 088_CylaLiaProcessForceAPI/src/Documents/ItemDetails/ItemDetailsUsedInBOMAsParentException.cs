/*
 * Declares a serializable exception type that carries only the base message and inner exception,
 * created through the standard constructor set.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
  [Serializable]
  public class ItemDetailsUsedInBOMAsParentException : Exception
  {
    public ItemDetailsUsedInBOMAsParentException()
    {
    }

    public ItemDetailsUsedInBOMAsParentException(string message)
        : base(message)
    {
    }

    public ItemDetailsUsedInBOMAsParentException(string message, Exception inner)
        : base(message, inner)
    {
    }

    /// <summary>
    /// Reads the base fields back from info; a subclass that adds fields would need to restore them
    /// here too.
    /// </summary>
    protected ItemDetailsUsedInBOMAsParentException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
  }
}
