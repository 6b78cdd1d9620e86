using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.ItemText
{
	/// <summary>
	/// Records with language dependent texts. This text is copied into operations, orders, and shipments.<br/><br/>
	/// PF uses this object for internal purposes only.
	/// </summary>
	internal partial class ItemText : UDOBean, IItemText
	{
        
		public event System.EventHandler U_ShipDocChanged
		{
            // The setter of U_ShipDoc invokes the handlers kept in EventHandlerSlot16.
            add { EventHandlerSlot16 += value; }
            remove { EventHandlerSlot16 -= value; }
        }
        
		/// <summary>
        /// Memo type field. ØÔ Processline settings--Merging Delivery and MPO: text for journal entry.
        /// </summary>
        
		public string U_ShipDoc
		{
            get { return _u_ShipDoc; }
            set
            {
                // Strings compare by content, so assigning equal text, or null over null, stores
                // nothing and raises no notification; null and an empty string count as different.
                if (_u_ShipDoc == value) return;
                _u_ShipDoc = value;
                // The field is set first, so handlers read the new text. While RaiseEvents is off,
                // the change is still stored but never reported, not even later.
                if (EventHandlerSlot16 != null && RaiseEvents)
                {
                    EventHandlerSlot16(this, EventArgs.Empty);
                }
            }
        }
        
		public event System.EventHandler U_PickListsChanged
		{
            add { EventHandlerSlot17 += value; }
            remove { EventHandlerSlot17 -= value; }
        }
        
		/// <summary>
        /// Memo type field. ØÔ Processline settings--Merging Material Delivery: text for pick list.<br/><br/>
        /// Only one merged material requirement will be generated for resources, which are linked to the same item via resource structure.
        /// </summary>
        
		public string U_PickLists
		{
            get { return _u_PickLists; }
            set
            {
                if (_u_PickLists == value) return;
                _u_PickLists = value;
                if (EventHandlerSlot17 != null && RaiseEvents)
                {
                    EventHandlerSlot17(this, EventArgs.Empty);
                }
            }
        }
        
		public event System.EventHandler U_MSDSChanged
		{
            add { EventHandlerSlot18 += value; }
            remove { EventHandlerSlot18 -= value; }
        }
        
		/// <summary>
        /// Memo type field. ØÔ Processline settings--Merging Labels and MSDS: text for label.
        /// </summary>
        
		public string U_MSDS
		{
            get { return msds; }
            set
            {
                // Same rule as U_ShipDoc: no notification for equal text or while RaiseEvents is
                // off.
                if (msds == value) return;
                msds = value;
                if (EventHandlerSlot18 != null && RaiseEvents)
                {
                    EventHandlerSlot18(this, EventArgs.Empty);
                }
            }
        }
    }
}
