/*
 * Holds an ingredient classification's code and name and notifies subscribers when either changes.
 * Each setter stores a differing value, then invokes its handler only if one is attached and
 * RaiseEvents is true.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
	internal partial class IngredientClassification : UDOBean, IIngredientClassification
	{
		private EventHandler CodeChangedHandler;
		private EventHandler NameChangedHandler;
		private int _docEntry;
		private EventHandler ChangeHandler3;
		private EventHandler ChangeHandler4;
		private EventHandler ChangeHandler5;
		private int _logInst;
		private EventHandler ChangeHandler6;
		private int _userSign;
		private EventHandler ChangeHandler7;
		private EventHandler ChangeHandler8;
		private EventHandler ChangeHandler9;
		private EventHandler ChangeHandler10;
		private EventHandler ChangeHandler11;
		private EventHandler ChangeHandler12;
		private EventHandler ChangeHandler13;
		private EventHandler ChangeHandler14;
		private EventHandler ChangeHandler15;
		private EventHandler ChangeHandler16;
		private EventHandler ChangeHandler17;
		private EventHandler ChangeHandler18;
		private EventHandler ChangeHandler19;
		public event EventHandler CodeChanged
		{
			// Combine appends the subscriber to the multicast chain; Remove drops its last
			// matching occurrence, leaving null once none remain.
			add { CodeChangedHandler = (EventHandler)Delegate.Combine(CodeChangedHandler, value); }
			remove { CodeChangedHandler = (EventHandler)Delegate.Remove(CodeChangedHandler, value); }
		}
		public string Code
		{
			get
			{
				return _code;
			}
			set
			{
				// String equality compares text, so reassigning "A" over "A" raises nothing, while
				// null to "" counts as a change.
				if (_code != value)
				{
					_code = value;
					// With RaiseEvents false the value still changes, but no notification is sent.
					if (CodeChangedHandler != null && RaiseEvents) CodeChangedHandler(this, new EventArgs());
				}
			}
		}
		public event EventHandler NameChanged
		{
			add { NameChangedHandler = (EventHandler)Delegate.Combine(NameChangedHandler, value); }
			remove { NameChangedHandler = (EventHandler)Delegate.Remove(NameChangedHandler, value); }
		}
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if (_name != value)
				{
					// The field is set before handlers run, so they read the new Name.
					_name = value;
					if (NameChangedHandler != null && RaiseEvents) NameChangedHandler(this, new EventArgs());
				}
			}
		}
	}
}
