/*
 * Exposes the item details' LogInst, UserSign and Object values as properties that read and write
 * FieldDictionary entries by key, with change events for LogInst and UserSign.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetails : UDOBean, IItemDetails
    {

        public event EventHandler LogInstChanged
        {
            // Handlers for LogInstChanged are combined into eventHandlerSlot06; remove takes one
            // matching delegate back out.
            add { eventHandlerSlot06 += value; }
            remove { eventHandlerSlot06 -= value; }
        }
        [System.ComponentModel.DefaultValue(0)]
        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }
        public event EventHandler UserSignChanged
        {
            // UserSignChanged uses its own slot, eventHandlerSlot07.
            add { eventHandlerSlot07 += value; }
            remove { eventHandlerSlot07 -= value; }
        }
        [System.ComponentModel.DefaultValue(0)]
        public int UserSign
        {
            get { return FieldDictionary["UserSign"].Value; }
            set { FieldDictionary["UserSign"].Value = value; }
        }

        /// <summary>
        /// Unlike the two int properties, Object has no change event.
        /// </summary>
        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }


    }
}
