using System;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    partial class ItemDetailsGroups
    {
        /// <summary>
        /// Subscriber lists for change events; each is null until subscribed.
        /// </summary>
        private EventHandler U_OtherChangedEvent;
        private EventHandler afag;
        private EventHandler afai;
        private EventHandler afap;
        private EventHandler afar;
        private EventHandler afas;
    }
}
