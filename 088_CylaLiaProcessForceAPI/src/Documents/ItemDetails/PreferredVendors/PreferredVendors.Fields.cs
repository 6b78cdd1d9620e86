using System;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors
{
    partial class PreferredVendors
    {
        /// <summary>
        /// Each field backs one change event and is null while no handler is attached; raising must
        /// tolerate that null.
        /// </summary>
        private EventHandler afwe;
        private EventHandler canceledChangedHandler;
        private EventHandler createTimeChangedHandler;
        private EventHandler docEntryChangedHandler;
        private EventHandler handlerSlotEight;
        private EventHandler handlerSlotEleven;
        private EventHandler handlerSlotFive;
        private EventHandler handlerSlotFourteen;
        private EventHandler handlerSlotSeven;
        private EventHandler handlerSlotSix;
        private EventHandler handlerSlotThirteen;
        private EventHandler handlerSlotTwelve;
    }
}
