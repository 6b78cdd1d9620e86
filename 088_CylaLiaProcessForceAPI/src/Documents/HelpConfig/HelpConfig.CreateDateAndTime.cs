/*
 * Stores the Transfered, CreateDate and CreateTime values, each with its own change event. A
 * setter stores the value and raises that value's event only when the value differs and
 * RaiseEvents is true, so assigning an equal value stays silent.
 */
using CylaLia.Core.DI.Database;
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.HelpConfig
{
	partial class HelpConfig : UDOBean, IHelpConfig
	{
		#region Events
		/// <summary>
		/// Subscribers are kept in a delegate field so the setters below can invoke it directly.
		/// </summary>
		public event EventHandler TransferedChanged
		{
			add { transferedHandlers += value; }
			remove { transferedHandlers -= value; }
		}
		public event EventHandler CreateDateChanged
		{
			add { createDateHandlers += value; }
			remove { createDateHandlers -= value; }
		}
		public event EventHandler CreateTimeChanged
		{
			add { createTimeHandlers += value; }
			remove { createTimeHandlers -= value; }
		}
		#endregion

		#region Properties
		/// <summary>
		/// `new` hides a same-named base member, so code holding the base type reaches that member
		/// instead.
		/// </summary>
		public new string Transfered
		{
			get { return _transfered; }
			set
			{
				if (_transfered != value)
				{
					_transfered = value;
					// The null check skips invocation when nobody has subscribed.
					if (transferedHandlers != null && RaiseEvents)
						transferedHandlers(this, EventArgs.Empty);
				}
			}
		}
		public new DateTime CreateDate
		{
			get { return _createDate; }
			set
			{
				// DateTime comparison uses ticks only, so a value differing only in Kind counts as
				// unchanged.
				if (_createDate != value)
				{
					_createDate = value;
					if (createDateHandlers != null && RaiseEvents)
						createDateHandlers(this, EventArgs.Empty);
				}
			}
		}
		[TimeType]
		public new DateTime CreateTime
		{
			get { return _createTime; }
			set
			{
				if (_createTime != value)
				{
					_createTime = value;
					if (createTimeHandlers != null && RaiseEvents)
						createTimeHandlers(this, EventArgs.Empty);
				}
			}
		}
		#endregion
	}
}
