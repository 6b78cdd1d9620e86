using System;

namespace CylaLia.ProcessForce.API.Scheduling
{
    /// <summary>
    /// Raised when a schedule interval would leave the day it starts on.
    /// </summary>
    public class DateOutOfRangeException : Exception
    {
        public DateOutOfRangeException(string message) : base(message)
        {
        }
    }
}
