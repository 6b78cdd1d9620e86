using System;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    partial class ItemDetailsClassifications
    {
        /// <summary>
        /// Each field holds one event's subscribers and stays null until something subscribes, so
        /// every raise needs a null check.
        /// </summary>
        private EventHandler addDateChangedHandler;
        private EventHandler afec;
        private EventHandler afed;
        private EventHandler afeg;
        private EventHandler fromDateChangedHandler;
        private EventHandler logInstChangedHandler;
        private EventHandler objectChangedHandler;
        private EventHandler otherChangedHandler;
        private EventHandler purOrdersChangedHandler;
        private EventHandler returnsChangedHandler;
        private EventHandler toDateChangedHandler;
        private EventHandler uClsCodeChangedHandler;
    }
}
