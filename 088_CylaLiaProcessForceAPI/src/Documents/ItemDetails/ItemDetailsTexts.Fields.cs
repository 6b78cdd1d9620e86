using System;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    partial class ItemDetailsTexts
    {
        /// <summary>
        /// One subscriber list per change event. Fields start null and hold nothing until a handler
        /// is added.
        /// </summary>
        private EventHandler addDateChangedHandler;
        private EventHandler affi;
        private EventHandler affl;
        private EventHandler affm;
        private EventHandler affo;
        private EventHandler affr;
        private EventHandler handlerSlot12;
        private EventHandler handlerSlot14;
        private EventHandler handlerSlot15;
        private EventHandler handlerSlot6;
        private EventHandler handlerSlot9;
    }
}
