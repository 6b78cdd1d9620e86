/*
 * Declares a serializable exception type that adds no data of its own; the message and inner
 * exception it carries are stored by the base Exception through the usual four constructors.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
  [Serializable]
  public class BatchOrSerialTemplateMissingException : Exception
  {
    public BatchOrSerialTemplateMissingException()
    {
    }

    public BatchOrSerialTemplateMissingException(string message)
        : base(message)
    {
    }

    public BatchOrSerialTemplateMissingException(string message, Exception inner)
        : base(message, inner)
    {
    }

    /// <summary>
    /// The runtime calls this when deserializing, and the base class restores the message and inner
    /// exception from info.
    /// </summary>
    protected BatchOrSerialTemplateMissingException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
  }
}
