using System;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    partial class ItemDetailsPhrases
    {
        /// <summary>
        /// Each field holds the subscribers of one change event. All start as null, so an event
        /// reaches no handler until one is attached.
        /// </summary>
        private EventHandler afbr;
        private EventHandler afbs;
        private EventHandler logInstChangedHandler;
        private EventHandler msdsChangedHandler;
        private EventHandler objectChangedHandler;
        private EventHandler otherChanged;
        private EventHandler prodOrdersChangedHandler;
        private EventHandler purOrdersChangedHandler;
        private EventHandler returnsChangedHandler;
        private EventHandler uPhCodeChangedHandler;
        private EventHandler pickListsChangedHandler;
        private EventHandler shipDocChangedHandler;
        private EventHandler addDateChangedHandler;
        private EventHandler updateDateChangedHandler;
    }
}
