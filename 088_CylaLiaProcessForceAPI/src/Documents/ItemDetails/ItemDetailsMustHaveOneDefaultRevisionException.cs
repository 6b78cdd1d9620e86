/*
 * Declares a serializable exception type that holds nothing beyond what Exception stores, and
 * offers the empty, message, message-with-cause and deserialization constructors.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
  [Serializable]
  public class ItemDetailsMustHaveOneDefaultRevisionException : Exception
  {
    public ItemDetailsMustHaveOneDefaultRevisionException()
    {
    }

    public ItemDetailsMustHaveOneDefaultRevisionException(string message)
        : base(message)
    {
    }

    /// <summary>
    /// Passing inner keeps the lower-level failure reachable through InnerException.
    /// </summary>
    public ItemDetailsMustHaveOneDefaultRevisionException(string message, Exception inner)
        : base(message, inner)
    {
    }

    /// <summary>
    /// Protected so that only the serialization machinery or subclasses rebuild an instance from
    /// stored data.
    /// </summary>
    protected ItemDetailsMustHaveOneDefaultRevisionException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
  }
}
