/*
 * Exception that the standard time calculation throws when it cannot compute a cycle-based run
 * effort; it carries only a message and an optional inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace CylaLia.ProcessForce.Scheduling.TimeCalculation
{
    [Serializable]
    public class CycleZeroCapacityException : Exception
    {
        public CycleZeroCapacityException() : base() {}
        public CycleZeroCapacityException(string message) : base(message) { }
        public CycleZeroCapacityException(string message, Exception inner) : base(message, inner) { }
        protected CycleZeroCapacityException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }
}
