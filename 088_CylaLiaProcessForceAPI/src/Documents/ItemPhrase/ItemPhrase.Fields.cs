using System;

namespace CylaLia.ProcessForce.API.Documents.ItemPhrase
{
    partial class ItemPhrase
    {
        /// <summary>
        /// Each field is one change event's subscriber list, null until attached.
        /// canceledChangedHandler and cancelledChangedHandler are separate fields, so invoking one
        /// never calls handlers added to the other.
        /// </summary>
        private EventHandler canceledChangedHandler;
        private EventHandler cancelledChangedHandler;
        private EventHandler createDateHandlers;
        private EventHandler createTimeHandlers;
        private EventHandler createdChangedHandler;
        private EventHandler dateChangedHandler;
        private EventHandler descriptionChangedHandler;
        private EventHandler flagChangedHandler;
        private EventHandler objectChangedHandler;
        private EventHandler parentChangedHandler;
        private EventHandler pickListsChangeHandlers;
        private EventHandler remarksChangedHandler;
        private EventHandler sequenceChangedHandler;
        private EventHandler shipDocChangeHandlers;
        private EventHandler typeChangedHandler;
        private EventHandler updateDateHandlers;
        private EventHandler itemChangedHandler;
        private EventHandler ownerChangedHandler;
        private EventHandler statusChangedHandler;
    }
}
