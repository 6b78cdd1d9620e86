/*
 * Declares a serializable exception type whose constructors pass an optional message and inner
 * exception on to the base Exception.
 */
using System;

namespace CylaLia.Core2.Connection
{
  [Serializable]
  public class DIConnectionException : Exception
  {
    public DIConnectionException() { }

    public DIConnectionException(string message) : base(message) { }

    /// <summary>
    /// The wrapped exception becomes InnerException, so the underlying cause stays visible.
    /// </summary>
    public DIConnectionException(string message, Exception exception) : base(message, exception) { }

    protected DIConnectionException(System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext context) { }
  }
}
