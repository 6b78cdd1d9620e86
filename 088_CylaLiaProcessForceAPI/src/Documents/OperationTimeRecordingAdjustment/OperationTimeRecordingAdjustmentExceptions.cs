using System;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    /// <summary>
    /// The time recording or adjustment to be adjusted is already closed.
    /// </summary>
    public class BaseDocumentIsClosedException : Exception
    {
        public BaseDocumentIsClosedException(string message) : base(message)
        {
        }
    }
}
