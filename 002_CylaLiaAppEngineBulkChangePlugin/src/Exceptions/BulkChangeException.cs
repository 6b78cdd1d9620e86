/*
 * Wraps a bulk change failure with a Status value. Both constructors set Status to Status.Failure
 * unless the caller passes another one.
 */
using CylaLia.AppEngine.BulkChangePlugin.Models.BulkChange;
using System;

namespace CylaLia.AppEngine.BulkChangePlugin.Exceptions
{
    public class BulkChangeException : Exception
    {
        public Status Status { get; set; }

        public BulkChangeException(string message, Status status = Status.Failure) : base(message) { Status = status; }

        public BulkChangeException(string message, Exception innerException, Status status = Status.Failure) : base(message, innerException) { Status = status; }
    }
}
