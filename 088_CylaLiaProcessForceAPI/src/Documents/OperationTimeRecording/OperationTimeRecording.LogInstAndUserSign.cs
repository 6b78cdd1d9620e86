/*
 * Stores the LogInst, UserSign and Transfered values and offers a change event for each; a setter
 * stores a value only when it differs and notifies subscribers only while RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
	internal partial class OperationTimeRecording : global::CylaLia.ProcessForce.API.Core.UDOBean, IOperationTimeRecording
	{
		/// <summary>
		/// These stay null until a handler is added, which the setters check before invoking.
		/// </summary>
		private EventHandler logInstChangedHandler;
		private EventHandler transferedChangedHandler;
		private EventHandler userSignChangedHandler;
		public event EventHandler LogInstChanged
		{
			add { logInstChangedHandler += value; }
			remove { logInstChangedHandler -= value; }
		}

		public int LogInst
		{
			get
			{
				return _logInst;
			}
			set
			{
				// Assigning LogInst 5 twice raises LogInstChanged at most once.
				if (_logInst != value)
				{
					_logInst = value;
					// With RaiseEvents false the value still changes but subscribers are not
					// notified.
					if (logInstChangedHandler != null && RaiseEvents)
					{
						logInstChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}

		public event EventHandler UserSignChanged
		{
			add { userSignChangedHandler += value; }
			remove { userSignChangedHandler -= value; }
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
					{
						userSignChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}

		public event EventHandler TransferedChanged
		{
			add { transferedChangedHandler += value; }
			remove { transferedChangedHandler -= value; }
		}

		public string Transfered
		{
			get
			{
				return _transfered;
			}
			set
			{
				// String != compares content, so null and an empty string count as different.
				if (_transfered != value)
				{
					_transfered = value;
					if (transferedChangedHandler != null && RaiseEvents)
					{
						transferedChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}
	}
}
