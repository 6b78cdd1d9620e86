/*
 * Exposes an item-details phrase's Object and LogInst values as typed properties stored in shared
 * FieldDictionary entries, and offers change events for Object, LogInst and U_PhCode. Each event
 * keeps its subscribers in a private delegate field that its accessors combine and remove.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsPhrases : ChildBeans, IItemDetailsPhrases
    {
        public event EventHandler ObjectChanged
        {
            // Delegate.Combine returns the added handler alone when the field is still null, so
            // the first subscription needs no special case.
            add { objectChangedHandler = (EventHandler)Delegate.Combine(objectChangedHandler, value); }
            remove { objectChangedHandler = (EventHandler)Delegate.Remove(objectChangedHandler, value); }
        }
        [DefaultValue("")]
        public string Object
        {
            get { return (string)FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }
        public event EventHandler LogInstChanged
        {
            add { logInstChangedHandler = (EventHandler)Delegate.Combine(logInstChangedHandler, value); }
            remove { logInstChangedHandler = (EventHandler)Delegate.Remove(logInstChangedHandler, value); }
        }
        [DefaultValue(0)]
        public int LogInst
        {
            // The cast unboxes the stored object, so the entry must hold a boxed int; null or
            // another type throws.
            get { return (int)FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }
        public event EventHandler U_PhCodeChanged
        {
            add { uPhCodeChangedHandler = (EventHandler)Delegate.Combine(uPhCodeChangedHandler, value); }
            remove { uPhCodeChangedHandler = (EventHandler)Delegate.Remove(uPhCodeChangedHandler, value); }
        }
    }
}
