/*
 * Holds three change-notifying values, Object, LogInst and UserSign, each kept in a backing field
 * with its own multicast handler. A setter writes only when the new value differs, then invokes
 * that handler if one is subscribed and RaiseEvents is true.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.HelpConfig
{
		internal partial class HelpConfig : CylaLia.ProcessForce.API.Core.UDOBean, IHelpConfig
		{
				#region Object

				public event EventHandler ObjectChanged
				{
						add
						{
								// Delegate.Combine appends to the invocation list, so subscribing
								// the same handler twice makes it run twice per change.
								objectChangedHandler = (EventHandler)Delegate.Combine(objectChangedHandler, value);
						}

						remove
						{
								// Delegate.Remove drops the last matching entry, and removing a
								// handler that was never added leaves the list unchanged.
								objectChangedHandler = (EventHandler)Delegate.Remove(objectChangedHandler, value);
						}
				}

				public string Object
				{
						get
						{
								return _object;
						}

						set
						{
								// String != compares by value, so null and an empty string count
								// as different and a change between them raises the event.
								if (_object != value)
								{
										// The field is assigned before the handler runs, so
										// handlers read the new value.
										_object = value;
										if (objectChangedHandler != null && RaiseEvents)
												this.objectChangedHandler(this, new EventArgs());
								}
						}
				}


				#endregion Object

				#region LogInst

				public event EventHandler LogInstChanged
				{
						add
						{
								logInstChangedHandler = (EventHandler)Delegate.Combine(logInstChangedHandler, value);
						}

						remove
						{
								logInstChangedHandler = (EventHandler)Delegate.Remove(logInstChangedHandler, value);
						}
				}

				public int LogInst
				{
						get
						{
								return _logInst;
						}

						set
						{
								if (_logInst != value)
								{
										_logInst = value;
										if (logInstChangedHandler != null && RaiseEvents)
												this.logInstChangedHandler(this, new EventArgs());
								}
						}
				}


				#endregion LogInst

				#region UserSign

				public event EventHandler UserSignChanged
				{
						add
						{
								userSignChangedHandler = (EventHandler)Delegate.Combine(userSignChangedHandler, value);
						}

						remove
						{
								userSignChangedHandler = (EventHandler)Delegate.Remove(userSignChangedHandler, value);
						}
				}

				public int UserSign
				{
						get
						{
								return _userSign;
						}

						set
						{
								if (_userSign != value)
								{
										_userSign = value;
										if (userSignChangedHandler != null && RaiseEvents)
												this.userSignChangedHandler(this, new EventArgs());
								}
						}
				}


				#endregion UserSign
		}
}
