/*
 * An exception type that RFIDModel.Initialize throws when the configured controller ID matches
 * none of the loaded controllers.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.PDC.RFID.Exceptions
{
    [Serializable]
    public class ControllerLibraryNotFoundException : Exception
    {
        public ControllerLibraryNotFoundException() { }
        public ControllerLibraryNotFoundException(string message) : base(message) { }
        public ControllerLibraryNotFoundException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Deserialization constructor that [Serializable] exceptions need to be rebuilt from
        /// serialized data.
        /// </summary>
        protected ControllerLibraryNotFoundException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
