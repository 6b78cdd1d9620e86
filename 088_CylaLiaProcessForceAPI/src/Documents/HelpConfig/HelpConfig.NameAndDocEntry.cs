/*
 * Part of HelpConfig that exposes Name, DocEntry and Canceled as properties, each backed by a
 * field and paired with a change event. The event accessors add and remove delegates on a matching
 * handler field. Each setter stores the new value first, then raises its event only when the value
 * differed, a handler is attached and RaiseEvents is true.
 */
#pragma warning disable 

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.Core;

namespace CylaLia.ProcessForce.API.Documents.HelpConfig
{
    internal partial class HelpConfig : UDOBean, IHelpConfig, IUDOBean, System.IDisposable
    {
        // -- Events --
        public event System.EventHandler NameChanged { add => this.nameChangedHandler = (System.EventHandler)System.Delegate.Combine((System.Delegate)this.nameChangedHandler, (System.Delegate)value); remove => this.nameChangedHandler = (System.EventHandler)System.Delegate.Remove((System.Delegate)this.nameChangedHandler, (System.Delegate)value); }
        /// <summary>
        /// The string != compares contents, so assigning an equal string, or null over null, raises
        /// nothing. The value is stored before the handler runs, so subscribers read the new Name.
        /// </summary>
        public string Name { get => this._name; set { var wasChanged = this._name != value; this._name = value; if (this.nameChangedHandler != null && this.RaiseEvents && wasChanged) this.nameChangedHandler((object)this, System.EventArgs.Empty); } }
        public event System.EventHandler DocEntryChanged { add => this.docEntryChangedHandler = (System.EventHandler)System.Delegate.Combine((System.Delegate)this.docEntryChangedHandler, (System.Delegate)value); remove => this.docEntryChangedHandler = (System.EventHandler)System.Delegate.Remove((System.Delegate)this.docEntryChangedHandler, (System.Delegate)value); }
        /// <summary>
        /// Assigning 5 when DocEntry is already 5 sets wasChanged to false, so no event fires.
        /// Setting it while RaiseEvents is false updates the field silently.
        /// </summary>
        public int DocEntry { get => this._docEntry; set { var wasChanged = this._docEntry != value; this._docEntry = value; if (this.docEntryChangedHandler != null && this.RaiseEvents && wasChanged) this.docEntryChangedHandler((object)this, System.EventArgs.Empty); } }
        public event System.EventHandler CanceledChanged { add => this.canceledChangedHandler = (System.EventHandler)System.Delegate.Combine((System.Delegate)this.canceledChangedHandler, (System.Delegate)value); remove => this.canceledChangedHandler = (System.EventHandler)System.Delegate.Remove((System.Delegate)this.canceledChangedHandler, (System.Delegate)value); }
        /// <summary>
        /// Canceled is held as a string, so the same content comparison as Name decides whether
        /// CanceledChanged fires.
        /// </summary>
        public string Canceled { get => this._canceled; set { var wasChanged = this._canceled != value; this._canceled = value; if (this.canceledChangedHandler != null && this.RaiseEvents && wasChanged) this.canceledChangedHandler((object)this, System.EventArgs.Empty); } }
    }
}
