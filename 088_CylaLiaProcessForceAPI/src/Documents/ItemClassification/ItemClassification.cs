/*
 * Holds the code and name of an item classification record and lets listeners subscribe to changes
 * of each through explicit event accessors backed by private delegate fields. A setter stores a
 * new value only when it differs, then invokes the matching delegate if one is attached and
 * RaiseEvents is true, so assigning the same value again raises nothing.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.ItemClassification
{
	[RequireLicence(RequiredLicenceType.Processes)]
	internal partial class ItemClassification : UDOBean, IItemClassification
    {
		private EventHandler codeChangedHandler;

		private EventHandler nameChangedHandler;

		private int _docEntry;

		private EventHandler docEntryChangedHandler;

		private EventHandler canceledChangedHandler;

		private EventHandler objectChangedHandler;

		private int _logInst;

		private EventHandler logInstChangedHandler;

		private int _userSign;

		private EventHandler spareEventHandler5;

		private EventHandler spareEventHandler6;

		private EventHandler createDateChangedHandler;

		private EventHandler createTimeChangedHandler;

		private EventHandler spareEventHandler9;

		private EventHandler spareEventHandler10;

		private EventHandler spareEventHandler11;

		private EventHandler spareEventHandler12;

		private EventHandler spareEventHandler13;

		private EventHandler spareEventHandler14;

		private EventHandler spareEventHandler15;

		private EventHandler spareEventHandler16;

		private EventHandler spareEventHandler17;

		private EventHandler spareEventHandler18;

		private EventHandler spareEventHandler19;

		private EventHandler spareEventHandler20;

		private EventHandler spareEventHandler21;

		private EventHandler spareEventHandler22;

		/// <summary>
		/// Add and remove combine or strip handlers on codeChangedHandler, the delegate the Code
		/// setter invokes.
		/// </summary>
		public event EventHandler CodeChanged
		{
			add
			{
				this.codeChangedHandler += value;
			}
			remove
			{
				this.codeChangedHandler -= value;
			}
		}

		public string Code
		{
			get
			{
				return this._code;
			}
			set
			{
				// String != compares by value, so assigning "A" over "A" skips both the store and
				// the event, while null to "A" counts as a change.
				if (this._code != value)
				{
					this._code = value;

					// With RaiseEvents false the new value is still stored, but subscribers are
					// not notified.
					if (this.codeChangedHandler != null && this.RaiseEvents)
					{
						this.codeChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}

		public event EventHandler NameChanged
		{
			add
			{
				this.nameChangedHandler += value;
			}
			remove
			{
				this.nameChangedHandler -= value;
			}
		}

		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				if (this._name != value)
				{
					this._name = value;

					// Same rule as Code: with no handler attached or RaiseEvents false, Name
					// changes silently.
					if (this.nameChangedHandler != null && this.RaiseEvents)
					{
						this.nameChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}
	}
}
