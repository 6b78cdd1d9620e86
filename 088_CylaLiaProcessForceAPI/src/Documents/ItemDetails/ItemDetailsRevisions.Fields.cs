using System;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    partial class ItemDetailsRevisions
    {
        /// <summary>
        /// Change event subscriber lists; each stays null until a handler subscribes.
        /// </summary>
        private EventHandler U_CodeChangedHandler;
        private EventHandler afta;
        private EventHandler aftd;
        private EventHandler afte;
        private EventHandler afth;
        private EventHandler afti;
    }
}
