/*
 * Exception for the serial generators, named for a template that doesn't fill a settings option.
 * It offers the usual message and inner-exception constructors, and it is marked serializable.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.API.Generators
{
    [Serializable]
    public class SerialGeneratorTemplateDoesntFillSettingsOptionException : Exception
    {
        public SerialGeneratorTemplateDoesntFillSettingsOptionException()
        {
        }

        public SerialGeneratorTemplateDoesntFillSettingsOptionException(string message)
          : base(message)
        {
        }

        public SerialGeneratorTemplateDoesntFillSettingsOptionException(string message, Exception inner)
          : base(message, inner)
        {
        }

        /// <summary>
        /// The base class uses this constructor to rebuild the exception when it is deserialized.
        /// </summary>
        protected SerialGeneratorTemplateDoesntFillSettingsOptionException(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }
    }
}
