using System;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    /// <summary>
    /// A time recording without any filled line.
    /// </summary>
    public class AtLeastOneRowMustBeFilledException : Exception
    {
        public AtLeastOneRowMustBeFilledException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A time recording without a document date.
    /// </summary>
    public class DocDateMissingException : Exception
    {
        public DocDateMissingException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The manufacturing order line a booking points to has no such resource.
    /// </summary>
    public class ResourceNotFoundException : Exception
    {
        public ResourceNotFoundException(string message) : base(message)
        {
        }
    }
}
