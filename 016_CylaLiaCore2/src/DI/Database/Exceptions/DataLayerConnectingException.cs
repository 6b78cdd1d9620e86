/*
 * Defines a serializable exception that carries an optional message and inner cause, with
 * PostSharp's Log aspect applied to its members.
 */
using System;
using System.Runtime.Serialization;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.Core2.DI.Database.Exceptions
{
  [Serializable]
  [Log]
  public class DataLayerConnectingException : System.Exception
  {
    public DataLayerConnectingException()
    { }

    public DataLayerConnectingException(string message)
        : base(message)
    { }

    /// <summary>
    /// Keeps the underlying failure as InnerException.
    /// </summary>
    public DataLayerConnectingException(string message, Exception inner)
        : base(message, inner)
    { }

    /// <summary>
    /// Rebuilds the exception's state during binary deserialization, which the Serializable
    /// attribute relies on.
    /// </summary>
    protected DataLayerConnectingException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    { }
  }
}
