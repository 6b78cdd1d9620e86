/*
 * Exception type for failures while installing a simple dictionary, with the usual three
 * constructors.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.Core.DI.Setup.UDO.Model
{
  [Serializable()]
  public class SimpleDictionaryInstallException : Exception
  {
      public SimpleDictionaryInstallException()
          : base()
      {
      }

      public SimpleDictionaryInstallException(string message) : base(message)
      {
      }

      public SimpleDictionaryInstallException(string message, Exception inner) : base(message, inner)
      {
      }

      /// <summary>
      /// Lets the exception be rebuilt from serialized data, as the Serializable attribute
      /// requires.
      /// </summary>
      protected SimpleDictionaryInstallException(SerializationInfo info, StreamingContext context) : base(info, context)
      {
      }
  }
}
