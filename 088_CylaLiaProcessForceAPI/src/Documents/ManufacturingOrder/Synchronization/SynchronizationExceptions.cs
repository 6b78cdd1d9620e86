using System;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Synchronization
{
    /// <summary>
    /// An base class for document synchronization exceptions sugessting validation of input data and document details.
    /// </summary>
    public abstract  class SynchronizationException : ApplicationException
    {
        /// <summary>
        /// Abstract, so only the concrete subclasses are thrown. Catching this type covers the
        /// status and update failures.
        /// </summary>
        public SynchronizationException(string message)
            : base(message)
        {
        }
        public SynchronizationException(string message, Exception ex)
            : base(message, ex)
        {
        }
    }

    /// <summary>
    /// Exception class indicating that document is in the wrong status to be synchronized .
    /// </summary>
    public class InvalidManufacturingOrderStatusException : SynchronizationException
    {
        public InvalidManufacturingOrderStatusException(string message)
            : base(message)
        {
        }
    }
    /// <summary>
    /// Exception class indicating that document could not be updated.
    /// </summary>
    public class DocumentUpdatingException : SynchronizationException
    {
        /// <summary>
        /// Stays 0 unless the (message, docEntry) constructor is used, so DocumentEntry reads 0
        /// when no entry was supplied.
        /// </summary>
        private int docEntry;

        public DocumentUpdatingException(string message)
            : base(message)
        {
        }
        public DocumentUpdatingException(string message, int docEntry)
            : base(message)
        {
            this.docEntry = docEntry;
        }
        public DocumentUpdatingException(string message, Exception ex)
            : base(message, ex)
        {
        }
        public int DocumentEntry
        {
            get { return docEntry; }
        }
    }
    /// <summary>
    /// Exception class indicating that document existence could not be validated.
    /// </summary>
    public class DocumentExistingException : ApplicationException
    {
        /// <summary>
        /// Derives straight from ApplicationException rather than SynchronizationException, so a
        /// catch of SynchronizationException does not catch it.
        /// </summary>
        public DocumentExistingException(string message)
            : base(message)
        {
        }
        public DocumentExistingException(string message, Exception ex)
            : base(message, ex)
        {
        }
    }
}
