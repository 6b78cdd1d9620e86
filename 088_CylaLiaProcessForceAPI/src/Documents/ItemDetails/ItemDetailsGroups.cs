/*
 * Exposes a group record's LineId and Code as properties stored in the inherited FieldDictionary,
 * and declares CodeChanged and LineIdChanged events.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    partial class ItemDetailsGroups:ChildBeans,IItemDetailsGroups
    {
        /// <summary>
        /// Backing delegate for CodeChanged, which the event's add and remove accessors combine
        /// into and remove from.
        /// </summary>
        private EventHandler codeChangedHandler;
        private EventHandler eventHandlerSlot04;
        private EventHandler eventHandlerSlot06;
        private EventHandler eventHandlerSlot11;
        private EventHandler eventHandlerSlot13;

        public event EventHandler CodeChanged
        {
            add { codeChangedHandler += value; }
            remove { codeChangedHandler -= value; }
        }

        public event EventHandler LineIdChanged;

        /// <summary>
        /// DefaultValue only describes the default to designers and serializers; it does not set
        /// LineId.
        /// </summary>
        [DefaultValue(0)]
        public int LineId { get { return FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }

        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
    }
}
