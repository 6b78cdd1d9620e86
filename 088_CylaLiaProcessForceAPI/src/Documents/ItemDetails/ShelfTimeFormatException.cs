/*
 * Declares a serializable exception type with no state of its own, built through the four standard
 * Exception constructors.
 */
using System;
using System.Runtime.Serialization;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
  [Serializable]
  public class ShelfTimeFormatException : Exception
  {
    public ShelfTimeFormatException()
    {
    }

    public ShelfTimeFormatException(string message)
        : base(message)
    {
    }

    /// <summary>
    /// inner records the exception that caused this one, so both can be inspected together.
    /// </summary>
    public ShelfTimeFormatException(string message, Exception inner)
        : base(message, inner)
    {
    }

    protected ShelfTimeFormatException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
  }
}
