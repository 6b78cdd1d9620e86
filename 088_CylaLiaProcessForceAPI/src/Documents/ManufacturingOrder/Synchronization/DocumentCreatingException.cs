/*
 * Signals a synchronization failure while creating a document, optionally carrying the entry
 * number of the document concerned.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Synchronization
{
    public class DocumentCreatingException : SynchronizationException
    {
        private int docEntry;

        public DocumentCreatingException(string message) : base(message)
        {
        }

        public DocumentCreatingException(string message, int docEntry) : base(message)
        {
            this.docEntry = docEntry;
        }

        public DocumentCreatingException(string message, Exception ex) : base(message, ex)
        {

        }
        /// <summary>
        /// Returns 0 when built with the message-only or inner-exception constructor, because
        /// docEntry is then never assigned.
        /// </summary>
        public int DocumentEntry { get { return docEntry; } }
    }
}
