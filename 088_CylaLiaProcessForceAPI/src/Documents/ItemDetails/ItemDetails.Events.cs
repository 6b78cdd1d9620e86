using System;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    /// <summary>
    /// ItemDetails definition<br />
    /// <em>Available properties: <see cref="IItemDetails">CylaLia.ProcessForce.API.Documents.ItemDetails.IItemDetails</see></em><br />
    /// <em>Available methods :<see cref="UDOBean">CylaLia.ProcessForce.API.Core.UDOBean</see></em><br />
    /// </summary>
    internal partial class ItemDetails
    {
        /// <summary>
        /// <em> Event handler of UpdateDateChanged</em>
        /// <br /><br />
        /// <para>Occurs after <see cref="UpdateDate">CylaLia.ProcessForce.API.Documents.ItemDetails.ItemDetails.UpdateDate</see> property changes.</para>
    	/// </summary>	
        public event EventHandler UpdateDateChanged
        {
            // Handlers are combined into eventHandlerSlot11, so adding the same handler twice
            // makes it run twice.
            add { eventHandlerSlot11 += value; }
            // Removing a handler that was never added leaves the slot unchanged; with duplicates,
            // only the last copy added is removed.
            remove { eventHandlerSlot11 -= value; }
        }

        /// <summary>
        /// <em> Event handler of UpdateTimeChanged</em>
        /// <br /><br />
        /// <para>Occurs after <see cref="UpdateTime">CylaLia.ProcessForce.API.Documents.ItemDetails.ItemDetails.UpdateTime</see> property changes.</para>
    	/// </summary>	
        public event EventHandler UpdateTimeChanged
        {
            // The time event keeps its own slot, separate from the date event's.
            add { eventHandlerSlot12 += value; }
            remove { eventHandlerSlot12 -= value; }
        }
    }
}
