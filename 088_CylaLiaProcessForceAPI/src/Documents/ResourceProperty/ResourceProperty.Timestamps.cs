/*
 * Holds three timestamps of a resource property, each with its own change event. A setter stores a
 * new value and invokes that event's delegate, with the instance as sender and empty arguments,
 * only when the value differs from the old one and RaiseEvents is true.
 */
using System;

using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.ResourceProperty
{
	internal partial class ResourceProperty: UDOBean,IResourceProperty 
	{
		/// <summary>
		/// Backs UpdateDateChanged despite its name; that event's add and remove accessors combine
		/// subscribers into this one delegate.
		/// </summary>
		private EventHandler closingHandler;
		private EventHandler createDateChangedHandler;
		private EventHandler createTimeChangedHandler;
		#region IResourceProperty Members
		public event EventHandler CreateDateChanged
		{
			add { createDateChangedHandler += value; }
			remove { createDateChangedHandler -= value; }
		}
		public DateTime CreateDate
		{
			get { return _createDate; }
			set
			{
				// Assigning an equal value leaves state alone and raises nothing, so writing the
				// same date twice notifies no one.
				if (_createDate != value)
				{
					_createDate = value;
					if (createDateChangedHandler != null && this.RaiseEvents)
						createDateChangedHandler(this, EventArgs.Empty);
				}
			}
		}


		public event EventHandler CreateTimeChanged
		{
			add { createTimeChangedHandler += value; }
			remove { createTimeChangedHandler -= value; }
		}

		[TimeType]
		public DateTime CreateTime
		{
			get { return _createTime; }
			set
			{
				if (_createTime != value)
				{
					_createTime = value;
					if (createTimeChangedHandler != null && this.RaiseEvents)
						createTimeChangedHandler(this, EventArgs.Empty);
				}
			}
		}


		public event EventHandler UpdateDateChanged
		{
			add { closingHandler += value; }
			remove { closingHandler -= value; }
		}
		public DateTime UpdateDate
		{
			get { return _updateDate; }
			set
			{
				if (_updateDate != value)
				{
					_updateDate = value;
					if (closingHandler != null && this.RaiseEvents)
						closingHandler(this, EventArgs.Empty);
				}
			}
		}
		#endregion
	}
}
