/*
 * Keeps the team's CreateDate, CreateTime and UpdateDate values and notifies subscribers when one
 * of them actually changes. Each property pairs a private delegate field with an explicit event
 * accessor, and each setter compares, stores and then optionally raises that event.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Team
{
    internal partial class Team : UDOBean, ITeam
    {
		/// <summary>
		/// These delegates collect subscribers added through the event accessors below, and stay
		/// null while nobody is subscribed.
		/// </summary>
		private EventHandler createDateChangedHandler;
		private EventHandler createTimeChangedHandler;
		private EventHandler updateDateChangedHandler;
		public event EventHandler CreateDateChanged
		{
			add
			{
				createDateChangedHandler += value;
			}
			remove
			{
				createDateChangedHandler -= value;
			}
		}
		public DateTime CreateDate
		{
			get
			{
				return _createDate;
			}
			set
			{
				// Assigning the current value again stores nothing and raises no event.
				if (_createDate != value)
				{
					_createDate = value;
					// When RaiseEvents is false, the new value is still stored, but subscribers
					// are not told.
					if (createDateChangedHandler != null && RaiseEvents)
					{
						createDateChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}
		public event EventHandler CreateTimeChanged
		{
			add
			{
				createTimeChangedHandler += value;
			}
			remove
			{
				createTimeChangedHandler -= value;
			}
		}
		[TimeType]
		public DateTime CreateTime
		{
			get
			{
				return _createTime;
			}
			set
			{
				if (_createTime != value)
				{
					_createTime = value;
					if (createTimeChangedHandler != null && RaiseEvents)
					{
						createTimeChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}
		public event EventHandler UpdateDateChanged
		{
			add
			{
				updateDateChangedHandler += value;
			}
			remove
			{
				updateDateChangedHandler -= value;
			}
		}
		public DateTime UpdateDate
		{
			get
			{
				return _updateDate;
			}
			set
			{
				if (_updateDate != value)
				{
					_updateDate = value;
					// Handlers get this Team as sender and empty args, so they must read
					// UpdateDate to see the new value.
					if (updateDateChangedHandler != null && RaiseEvents)
					{
						updateDateChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}
	}
}
