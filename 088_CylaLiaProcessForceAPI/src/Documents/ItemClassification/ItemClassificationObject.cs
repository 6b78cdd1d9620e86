/*
 * Holds the creation date, creation time and update date of an item classification record. Each
 * property has a paired change event that fires only when a new value differs from the stored one
 * and RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Documents.ItemClassification 
{
	partial class ItemClassification: UDOBean, IItemClassification
	{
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
				// Assigning an equal value stores nothing and raises no event.
				if (_createDate != value)
				{
					_createDate = value;
				// The field is assigned before handlers run, so subscribers read the new value.
				// With RaiseEvents false the value still changes silently.
				if (createDateChangedHandler != null && RaiseEvents)
						createDateChangedHandler(this, new EventArgs());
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
				if (createTimeChangedHandler != null && RaiseEvents)
						createTimeChangedHandler(this, new EventArgs());
				}
			}
		}
		public event EventHandler UpdateDateChanged
		{
			// The spareEventHandler9 delegate here is the one the UpdateDate setter invokes.
			add { spareEventHandler9 += value; }
			remove { spareEventHandler9 -= value; }
		}
		public DateTime UpdateDate
		{
			get { return _updateDate; }
			set
			{
				if (_updateDate != value)
				{
					_updateDate = value;
				if (spareEventHandler9 != null && RaiseEvents)
						spareEventHandler9(this, new EventArgs());
				}
			}
		}
	}
}
