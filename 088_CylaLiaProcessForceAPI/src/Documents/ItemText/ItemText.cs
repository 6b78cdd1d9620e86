/*
 * Holds a document's Code and Name strings and notifies subscribers when either one actually
 * changes. Each setter writes the backing field first and only then raises its event, provided
 * handlers exist and RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.ItemText
{
	[RequireLicence(RequiredLicenceType.Base)]
	internal partial class ItemText : UDOBean, IItemText
	{
		
		public event EventHandler CodeChanged;

		public string Code
		{
			get
			{
				return this._code;
			}
			set
			{
				// String inequality compares by value, so assigning the same text, or null over
				// null, leaves everything untouched and raises no event.
				if (this._code != value)
				{
					this._code = value;
					// When RaiseEvents is false the field still changes, but no handler is told.
					if (this.CodeChanged != null && this.RaiseEvents)
					{
						// Handlers run after the assignment, so reading Code inside them returns
						// the new value.
						this.CodeChanged(this, new EventArgs());
					}
				}
			}
		}

		
		public event EventHandler NameChanged;

		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				// Name follows the same rule as Code: nothing happens unless the value differs.
				if (this._name != value)
				{
					this._name = value;
					if (this.NameChanged != null && this.RaiseEvents)
					{
						this.NameChanged(this, new EventArgs());
					}
				}
			}
		}

		private int _docEntry;

		private EventHandler EventHandlerSlot01;

		private EventHandler EventHandlerSlot02;

		private EventHandler EventHandlerSlot03;

		private int _logInst;

		private EventHandler EventHandlerSlot04;

		private int _userSign;

		private EventHandler EventHandlerSlot05;

		private EventHandler EventHandlerSlot06;

		private EventHandler CreateDateChangedHandler;

		private EventHandler CreateTimeChangedHandler;

		private EventHandler EventHandlerSlot09;

		private EventHandler EventHandlerSlot10;

		private EventHandler EventHandlerSlot11;

		private EventHandler EventHandlerSlot12;

		private EventHandler EventHandlerSlot13;

		private EventHandler EventHandlerSlot14;

		private EventHandler EventHandlerSlot15;

		private EventHandler EventHandlerSlot16;

		private EventHandler EventHandlerSlot17;

		private EventHandler EventHandlerSlot18;

		private EventHandler EventHandlerSlot19;

		private EventHandler EventHandlerSlot20;

		private EventHandler EventHandlerSlot21;

		private EventHandler EventHandlerSlot22;
	}
}
