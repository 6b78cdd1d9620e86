using System;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    partial class ItemDetails
    {
        /// <summary>
        /// Each EventHandler field keeps the subscribers of one change event. It is null until the
        /// first handler is added, so raising code must allow for null.
        /// </summary>
        private EventHandler afhe;
        private EventHandler afia;
        private EventHandler afib;
        private EventHandler afic;
        private EventHandler afid;
        private EventHandler eventHandlerSlot03;
        private EventHandler eventHandlerSlot04;
        private EventHandler eventHandlerSlot05;
        private EventHandler eventHandlerSlot06;
        private EventHandler eventHandlerSlot07;
        private EventHandler eventHandlerSlot11;
        private EventHandler eventHandlerSlot12;
        private EventHandler eventHandlerSlot13;
        private EventHandler eventHandlerSlot14;
        private EventHandler eventHandlerSlot15;
        private EventHandler eventHandlerSlot16;
        private EventHandler eventHandlerSlot17;
        private EventHandler eventHandlerSlot18;
        private EventHandler eventHandlerSlot19;
        private EventHandler eventHandlerSlot20;
        private EventHandler eventHandlerSlot22;
        private EventHandler eventHandlerSlot23;
        private EventHandler eventHandlerSlot24;
        private EventHandler eventHandlerSlot25;
        private EventHandler eventHandlerSlot26;
        private EventHandler eventHandlerSlot27;
        private EventHandler eventHandlerSlot28;
        private EventHandler eventHandlerSlot29;
        private EventHandler eventHandlerSlot30;
        private EventHandler eventHandlerSlot31;
        private EventHandler eventHandlerSlot32;
        private EventHandler eventHandlerSlot33;
        private EventHandler eventHandlerSlot34;
        private EventHandler eventHandlerSlot35;
        private EventHandler eventHandlerSlot36;
        private EventHandler eventHandlerSlot37;
        private EventHandler eventHandlerSlot38;
        private EventHandler eventHandlerSlot39;
        private EventHandler eventHandlerSlot40;
        private EventHandler eventHandlerSlot41;
        private EventHandler eventHandlerSlot42;
        private EventHandler codeChangedHandlers;
        private EventHandler nameChangedHandlers;
        private EventHandler afgr;
        private EventHandler afgs;
        private EventHandler eventHandlerSlot10;
        /// <summary>
        /// These three fields start at false, 0 and false. An index of 0 is also a real column
        /// position, so 0 alone does not show that RevisionColumnIndex was set.
        /// </summary>
        private bool isDefaultMRPChanged;
        private int RevisionColumnIndex;
        private bool IsItemCodeChangeIntentional;
    }
}
