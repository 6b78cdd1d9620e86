/*
 * Declares a serializable exception type with no extra fields; each constructor forwards straight
 * to the matching Exception constructor.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
  /// <summary>
  /// Without this attribute, serializing an instance would fail even though the deserialization
  /// constructor exists.
  /// </summary>
  [Serializable]
  public class ItemDetailsMustHaveOneDefaultRevisionForMrpException : Exception
  {
    /// <summary>
    /// With no message given, Message falls back to the default text that Exception supplies.
    /// </summary>
    public ItemDetailsMustHaveOneDefaultRevisionForMrpException()
    {
    }

    public ItemDetailsMustHaveOneDefaultRevisionForMrpException(string message)
        : base(message)
    {
    }

    public ItemDetailsMustHaveOneDefaultRevisionForMrpException(string message, Exception inner)
        : base(message, inner)
    {
    }

    protected ItemDetailsMustHaveOneDefaultRevisionForMrpException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
  }
}
