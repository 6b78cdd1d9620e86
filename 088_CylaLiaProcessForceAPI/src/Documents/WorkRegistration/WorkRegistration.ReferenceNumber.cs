/*
 * Three properties, UpdateTime, DataSource and U_RefNo, each keep a value in a backing field and
 * announce changes through an event. Each event's add/remove accessors forward subscribers to a
 * handler delegate, and each setter invokes that delegate only when the stored value actually
 * changes and RaiseEvents is true.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.UI;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.Core.DI;
using PostSharp.Patterns.Contracts;
using CylaLia.Core.DI.Attributes;
using NLog;
using System.Collections.Concurrent;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.WorkRegistration
{
	internal partial class WorkRegistration : UDOBean, IWorkRegistration
	{
		#region Auto code.

		#region UpdateTime Variables


		/// <summary>
		/// Event caused by change of UpdateTime.
		/// </summary>
		public event EventHandler UpdateTimeChanged
		{
			// Subscribers are stored in remarksChangedHandler, the same delegate the UpdateTime
			// setter invokes.
			add { remarksChangedHandler += value; }
			remove { remarksChangedHandler -= value; }
		}

		/// <summary>
		/// Time when this object in database was updated.
		/// </summary>
		/// <example>Possible use: 
		/// <code>
		/// UpdateTime= DateTime.Now;
		/// </code>
		/// </example>
		[TimeType()]
		public DateTime UpdateTime
		{
			get
			{
				return this._updateTime;
			}
			set
			{
				// Assigning an equal DateTime raises nothing, so repeating the same time causes no
				// event.
				if (_updateTime != value)
				{
					this._updateTime = value;
					// The null check avoids invoking a delegate with no subscribers; with
					// RaiseEvents false the field still updates silently.
					if (remarksChangedHandler != null && RaiseEvents)
						remarksChangedHandler(this, new EventArgs());
				}
			}

		}
		#endregion
		#region DataSource Variables


		public event EventHandler DataSourceChanged
		{
			add { statusChangedHandler += value; }
			remove { statusChangedHandler -= value; }
		}


		public string DataSource
		{
			get
			{
				return this._dataSource;
			}
			set
			{
				// String != compares contents, so going from null to an empty string counts as a
				// change and fires the event.
				if (_dataSource != value)
				{
					this._dataSource = value;
					if (statusChangedHandler != null && RaiseEvents)
						statusChangedHandler(this, new EventArgs());
				}
			}
		}
		public event EventHandler U_RefNoChanged
		{
			add { itemChangedHandler += value; }
			remove { itemChangedHandler -= value; }
		}

		public string U_RefNo
		{
			get
			{
				return this._u_RefNo;
			}
			set
			{
				if (_u_RefNo != value)
				{
					this._u_RefNo = value;
					if (itemChangedHandler != null && RaiseEvents)
						itemChangedHandler(this, new EventArgs());
				}
			}
		}
		#endregion

		#endregion

	}
}
