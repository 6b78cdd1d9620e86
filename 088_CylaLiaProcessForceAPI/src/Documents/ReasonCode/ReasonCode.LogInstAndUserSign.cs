/*
 * Holds three properties of the reason code, LogInst, UserSign and Transfered, each paired with a
 * change event whose handlers sit in a private delegate field. A setter stores a new value only
 * when it differs, then notifies subscribers if RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Extensions;

using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.ReasonCode
{
	partial class ReasonCode : UDOBean, IReasonCode
	{
		private EventHandler rxp;
		private EventHandler rxq;
		private EventHandler rxr;
		public event EventHandler LogInstChanged
		{
			add { rxp += value; }
			remove { rxp -= value; }
		}
		public int LogInst
		{
			get { return _logInst; }
			set
			{
				// Equal values are ignored, so setting the same number again raises no event.
				if (_logInst != value)
				{
					_logInst = value;
					if (rxp != null && RaiseEvents) rxp(this, EventArgs.Empty);
				}
			}
		}
		public event EventHandler UserSignChanged
		{
			add { rxq += value; }
			remove { rxq -= value; }
		}
		public int UserSign
		{
			get { return _userSign; }
			set
			{
				if (_userSign != value)
				{
					_userSign = value;
					if (rxq != null && RaiseEvents) rxq(this, EventArgs.Empty);
				}
			}
		}
		public event EventHandler TransferedChanged
		{
			add { rxr += value; }
			remove { rxr -= value; }
		}
		public string Transfered
		{
			get { return _transfered; }
			set
			{
				// String equality compares content, so setting the same text again, or null over
				// null, raises nothing.
				if (_transfered != value)
				{
					_transfered = value;
					if (rxr != null && RaiseEvents) rxr(this, EventArgs.Empty);
				}
			}
		}
	}
}
